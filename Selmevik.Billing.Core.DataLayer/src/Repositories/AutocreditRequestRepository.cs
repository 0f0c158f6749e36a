/*
 * Looks up autocredit requests by invoice or by status with NHibernate criteria. Both methods hand
 * any exception to the Enterprise Library exception policy named SDK Policy, which decides whether
 * to rethrow. When it does not, the method returns null, so a null result can mean either no data
 * or a swallowed error.
 */
using System;
using System.Collections.Generic;

using NHibernate.Criterion;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Selmevik.Billing.Core.DataLayer.Entities;

namespace Selmevik.Billing.Core.DataLayer.Repositories
{
    public class AutocreditRequestRepository : DataRepository<AutocreditRequestData>
    {
        public AutocreditRequestData GetByInvoiceId(Guid invoiceId)
        {
            try
            {
                // UniqueResult returns null when no row matches and throws when more than one
                // does; that exception also goes to the policy.
                return Session.CreateCriteria(
                        typeof(AutocreditRequestData)).Add(
                        Restrictions.Eq("Invoice", invoiceId)).UniqueResult<AutocreditRequestData>();
            }
            catch (Exception exception)
            {
                bool rethrow = ExceptionPolicy.HandleException(exception, "SDK Policy");
                if (rethrow)
                    throw;
                return null;
            }
        }

        public IList<AutocreditRequestData> ListRequestsByStatus(String status)
        {
            try
            {
                return Session.CreateCriteria(
                        typeof(AutocreditRequestData)).Add(
                        Restrictions.Eq("Status", status)).List<AutocreditRequestData>();
            }
            catch (Exception exception)
            {
                bool rethrow = ExceptionPolicy.HandleException(exception, "SDK Policy");
                if (rethrow)
                    throw;
                return null;
            }
        }
    }
}
