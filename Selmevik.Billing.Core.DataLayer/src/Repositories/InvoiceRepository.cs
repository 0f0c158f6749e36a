using System;
using System.Linq;
using System.Collections.Generic;
using Selmevik.Billing.Core.DataLayer.Entities;
using NHibernate.Criterion;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace Selmevik.Billing.Core.DataLayer.Repositories
{
    /// <summary>
    /// Repository class for operations with invoices.
    /// </summary>
    public class InvoiceRepository : DataRepository<InvoiceData>
    {
        /// <summary>
        /// Returns a list of invoices with specified status for a customer id.
        /// </summary>
        /// <param name="customerId">Customer identificator.</param>
        /// <param name="status">Invoice status.</param>
        /// <returns>List of InvoiceData</returns>
        public IList<InvoiceData> GetCustomerInvoicesByStatus(Guid customerId, int status)
        {
            try
            {
                var criteria = Session.CreateCriteria(typeof(InvoiceData));
                criteria.Add(Restrictions.Eq("Status", status))
                    .Add(Restrictions.Eq("CustomerId", customerId))
                    .AddOrder(Order.Asc("ReferenceNumber"));
                return criteria.List<InvoiceData>();
            }
            catch (Exception exc)
            {
                // The "SDK Policy" decides whether to rethrow. When it does not, the method falls
                // through and returns null rather than an empty list.
                bool rethrow = ExceptionPolicy.HandleException(exc, "SDK Policy");
                if (rethrow)
                    throw;
            }

            return null;
        }

        /// <summary>
        /// Gets a list of invoices for one specified invoice number.
        /// </summary>
        /// <param name="invoiceNumber">Invoice number</param>
        /// <returns>List of InvoiceData</returns>
        public IList<InvoiceData> GetInvoiceByNumber(string invoiceNumber)
        {
            IList<InvoiceData> invoices;
            
            try
            {
                // The match ignores case, so several invoices may be returned for one number.
                invoices = Session.CreateCriteria(typeof(InvoiceData))
                    .Add(Restrictions.Eq("ReferenceNumber", invoiceNumber).IgnoreCase())
                    .List<InvoiceData>();

                return invoices;
            }
            catch (Exception exc)
            {
                bool rethrow = ExceptionPolicy.HandleException(exc, "SDK Policy");
                if (rethrow)
                    throw;
            }

            return null;
        }

        /// <summary>
        /// Gets invoice by invoice reference number.
        /// </summary>
        /// <param name="invoiceReferenceNumber">Invoice reference number.</param>
        /// <returns></returns>
        public InvoiceData GetInvoiceByReferenceNumber(string invoiceReferenceNumber)
        {
            // There is no case folding and no exception policy here. UniqueResult returns null for
            // no match and throws when more than one invoice has this number.
            var invoice = Session.CreateCriteria<InvoiceData>()
                .Add(Restrictions.Eq("ReferenceNumber", invoiceReferenceNumber))
                .UniqueResult<InvoiceData>();

            return invoice;
        }

        /// <summary>
        /// Gets customers that have inovices for postpaid usage for specified timestamp range and invoice status
        /// </summary>
        /// <param name="startTime">Start time</param>
        /// <param name="endTime">End time</param>
        /// <param name="statuses">Invoice status</param>
        /// <returns></returns>
        public IList<Guid> ListCustomersWithPostpaidInvoice(DateTime startTime, DateTime endTime, int[] statuses)
        {
            var query = Session.CreateCriteria(typeof(InvoiceData), "MainInvoice");
            // This is a correlated subquery. It counts the custom attributes of the outer invoice,
            // limited to Type equal to 1, where the StartTime or EndTime attribute equals the
            // given time. The times are compared as text from DateTime.ToString(), which follows
            // the current culture, so stored values must have been written in that same format.
            var queryDetached = DetachedCriteria.For<InvoiceData>()
                .CreateAlias("CustomAttributes", "customAttribute")
                .Add(Restrictions.Eq("Type", 1))
                .Add(
                    Restrictions.Or(
                        Restrictions.And(Restrictions.Eq("customAttribute.Name", "StartTime"), Restrictions.Eq("customAttribute.Value", startTime.ToString())),
                        Restrictions.And(Restrictions.Eq("customAttribute.Name", "EndTime"), Restrictions.Eq("customAttribute.Value", endTime.ToString()))
                    )
                )
                .Add(Property.ForName("Id").EqProperty("MainInvoice.Id"));

            // A null or empty statuses array applies no status filter.
            if (statuses != null && statuses.Length > 0)
            {
                queryDetached.Add(Restrictions.In("Status", statuses));
            }

            queryDetached.SetProjection(Projections.RowCount());

            // With one attribute of each name, a count of exactly 2 means both the StartTime and
            // the EndTime attribute matched. Each customer is returned once.
            query
                .Add(Subqueries.Eq(2, queryDetached))
                .SetProjection(Projections.Distinct(Projections.Property("CustomerId")));

            return query.List<Guid>();
        }
    }
}
