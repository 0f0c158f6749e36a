/*
 * Fetches reports by name or by reseller and routes any query exception through the Enterprise
 * Library "SDK Policy". When the policy asks for a rethrow the original exception propagates;
 * otherwise the method returns null.
 */
using System;
using System.Collections.Generic;
using Selmevik.Billing.Core.DataLayer.Entities;
using NHibernate.Criterion;

namespace Selmevik.Billing.Core.DataLayer.Repositories
{
    /// <summary>
    /// ReportRepository
    /// </summary>
    public class ReportRepository : DataRepository<ReportData>
    {
        public ReportData GetByName(string reportName)
        {
            try
            {
                // IgnoreCase makes "Sales" and "SALES" match. If two stored names differ only by
                // case, UniqueResult throws and that exception goes to the policy.
                return Session.CreateCriteria(typeof(ReportData))
                    .Add(Restrictions.Eq("Name", reportName).IgnoreCase())

                    .UniqueResult<ReportData>();
            }
            catch (Exception e)
            {
                if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(e, "SDK Policy"))
                    throw;
            }

            return null;
        }

        public IList<ReportData> ListAllReportsByAccount(Guid accountId)
        {
            try
            {
                return Session.CreateCriteria(typeof(ReportData))
                    .Add(Restrictions.Eq("Reseller", accountId))
                    .List<ReportData>();              
               
            }
            catch (Exception e)
            {
                if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(e, "SDK Policy"))
                    throw;
            }

            // Null here, not an empty list, signals an exception the policy chose not to rethrow.
            return null;
        }
    }
}
