/*
 * Looks up a credited invoice by its ReferenceNumber through an NHibernate criteria query on the
 * repository's Session.
 */
using Selmevik.Billing.Core.DataLayer.Entities;
using NHibernate;
using NHibernate.Criterion;

namespace Selmevik.Billing.Core.DataLayer.Repositories
{
    /// <summary>
    /// CreditInvoiceRepository
    /// </summary>
    public class CreditInvoiceRepository : DataRepository<CreditedInvoiceData>
    {
        /// <summary>
        /// Getting credit information for invoice
        /// </summary>
        /// <param name="creditInvoiceReferenceNumber">Reference number</param>
        /// <returns>CreditedInvoiceData</returns>
        public CreditedInvoiceData GetCreditInvoiceByReferenceNumber(string creditInvoiceReferenceNumber)
        {
            // UniqueResult returns null when no row matches and throws when more than one does, so
            // each reference number is expected to match at most one credited invoice.
            CreditedInvoiceData creditedInvoiceData = Session.CreateCriteria<CreditedInvoiceData>()
                     .Add(Restrictions.Eq("ReferenceNumber", creditInvoiceReferenceNumber))
                     .UniqueResult<CreditedInvoiceData>();
            return creditedInvoiceData;
        }
    }
}
