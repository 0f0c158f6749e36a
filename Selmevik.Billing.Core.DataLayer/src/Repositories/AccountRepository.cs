using System;
using System.Collections.Generic;
using System.Linq;

using NHibernate.Criterion;

using Selmevik.Billing.Core.DataLayer.Entities;
using Selmevik.Billing.Core.Sdk.BusinessObjects;

namespace Selmevik.Billing.Core.DataLayer.Repositories
{
    public class AccountRepository : DataRepository<AccountDetailsData>
    {
        /// <summary>
        /// This method returns all accounts on which termination date has passed.
        /// </summary>
        /// <param name="terminationDate">till account has this property set. needed to compare</param>
        /// <param name="resellerId">resellerId for accounts to return</param>
        /// <param name="resellersReactivationPeriod">Period in which account can be reactivated depending on account type. Terminating account could not be true without it.</param>
        /// <returns>List of accounts got by criteria</returns>
        public IList<AccountDetailsData> ListPendingTermination(DateTime terminationDate, Guid resellerId, int resellersReactivationPeriod)
        {
            // Requests without their own ReactivationPeriod use the reseller-wide period. For
            // example, with a period of 30 days and a terminationDate of 31 March, only requests
            // terminating on or before 1 March qualify.
            DetachedCriteria subquery =
                DetachedCriteria.For<AccountTerminationRequestData>()
                .Add(Restrictions.Eq("Status", (int)AccountStatusChangeRequestStatusType.Pending))
                .Add(Restrictions.Eq("ResellerId", resellerId))
                .Add(Restrictions.Le("TerminationDate", terminationDate.AddDays(-resellersReactivationPeriod)))
                .Add(Restrictions.IsNull("ReactivationPeriod"))
                .SetProjection(Projections.Distinct(Projections.Property("CustomerId")));

            // Returns the accounts whose id appears among the qualifying CustomerIds of that
            // subquery.
            IList<AccountDetailsData> accounts = Session.CreateCriteria(typeof(AccountDetailsData))
                .Add(Subqueries.PropertyIn("AccountId", subquery))
                .List<AccountDetailsData>();

            // list of requests ReactivationPeriod not null and isActive 
            IList<AccountTerminationRequestData> requestsWithPerfectPeriod = Session.CreateCriteria(
                                typeof(AccountTerminationRequestData))
                                .Add(Restrictions.Eq("Status", (int)AccountStatusChangeRequestStatusType.Pending))
                                .Add(Restrictions.Eq("ResellerId", resellerId))
                                .Add(Restrictions.IsNotNull("ReactivationPeriod"))
                                .List<AccountTerminationRequestData>();

            // list of requests where termianation date + reactivationPeriod in the past for requests
            IList<Guid> customersWithRequestsInactivated = requestsWithPerfectPeriod
                                .Where(request => request.TerminationDate.AddDays(request.ReactivationPeriod ?? 0) <= terminationDate)
                                .Select(request => request.CustomerId).ToList();

            // When the list is empty, an IN over an empty array is still issued, so the database
            // must accept an empty IN list.
            IList<AccountDetailsData> accWithPerfRequestPeriod = Session.CreateCriteria(
                                    typeof(AccountDetailsData))
                                    .Add(Restrictions.In("AccountId", customersWithRequestsInactivated.ToArray()))
                                    .List<AccountDetailsData>();

            // The two result sets are appended without a duplicate check, so a customer with both
            // kinds of request can appear twice.
            foreach (AccountDetailsData account in accWithPerfRequestPeriod)
                accounts.Add(account);

            return accounts;
        }

        /// <summary>
        /// Gets all accounts wihch are resellers
        /// </summary>
        /// <returns>List of resellers</returns>
        public IList<AccountDetailsData> ListResellers()
        {
            // Only the exact status string "OK" counts as a reseller.
            return Session.CreateCriteria(
                                typeof(AccountDetailsData))
                                .Add(Restrictions.Eq("ResellerStatus", "OK"))
                                .List<AccountDetailsData>();
        }
    }
}
