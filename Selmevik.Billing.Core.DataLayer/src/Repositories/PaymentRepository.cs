/*
 * Queries payments, either all those linked to one invoice or those matching a reference number,
 * an amount and a creation time exactly.
 */
using System;
using System.Collections.Generic;
using Selmevik.Billing.Core.DataLayer.Entities;
using NHibernate.Criterion;

namespace Selmevik.Billing.Core.DataLayer.Repositories
{
    /// <summary>
    /// PaymentRepository
    /// </summary>
    public class PaymentRepository : DataRepository<PaymentData>
    {
        /// <summary>
        /// The alias inner-joins Invoice and filters on the invoice's Id, so payments with no
        /// invoice never appear.
        /// </summary>
        public List<PaymentData> GetPaymentsForInvoice(Guid invoiceId)
        {
            return (List<PaymentData>)Session.CreateCriteria<PaymentData>()
                .CreateAlias("Invoice", "invoice")
                .Add(Restrictions.Eq("invoice.Id", invoiceId))
                .List<PaymentData>();

        }

        /// <summary>
        /// All three conditions must hold; CreatedTime must equal the stored value exactly, so a
        /// time off by any fraction finds nothing.
        /// </summary>
        public IList<PaymentData> SearchPayments(string invoiceReferenceNumber, decimal amount, DateTime createdTime)
        {
            return Session.CreateCriteria(typeof(PaymentData))
                .Add(Restrictions.Eq("InvoiceReferenceNumber", invoiceReferenceNumber))
                .Add(Restrictions.Eq("Amount", amount))
                .Add(Restrictions.Eq("CreatedTime", createdTime))
                .List<PaymentData>();
        }
    }
}
