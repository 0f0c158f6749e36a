/*
 * Queries termination requests with NHibernate criteria through the Session inherited from the
 * status change request repository. Each method filters on CustomerId, Status or both, or projects
 * customer ids, and returns an IList. None of them opens or commits a transaction.
 */
using System;
using System.Collections.Generic;

using NHibernate.Criterion;

using Selmevik.Billing.Core.DataLayer.Entities;

namespace Selmevik.Billing.Core.DataLayer.Repositories
{
    public class AccountTerminationRequestRepostory : AccountStatusChangeRequestRepository
    {
        public IList<AccountTerminationRequestData> ListByCustomer(Guid customerId)
        {
            return Session.CreateCriteria(typeof(AccountTerminationRequestData))
                .Add(Restrictions.Eq("CustomerId", customerId))
                .List<AccountTerminationRequestData>();
        }

        /// <summary>
        /// requestStatus is compared as a raw int, so callers must pass the int value stored in the
        /// Status column.
        /// </summary>
        public IList<AccountTerminationRequestData> ListByCustomerAndStatus(Guid customerId, int requestStatus)
        {
            return Session.CreateCriteria(typeof(AccountTerminationRequestData))
                .Add(Restrictions.Eq("CustomerId", customerId))
                .Add(Restrictions.Eq("Status", requestStatus))
                .List<AccountTerminationRequestData>();
        }

        /// <summary>
        /// Returns the ids of the customers with requests in the given status that they created
        /// themselves since the given time, each id once.
        /// </summary>
        public IList<Guid> ListCustomersRequestingSince(DateTime since, int requestStatus)
        {
            // EqProperty compares two columns of the same row. Ge makes since inclusive, so a
            // request created exactly at since is counted.
            return Session.CreateCriteria(typeof(AccountTerminationRequestData))
                .Add(Restrictions.EqProperty("CreatedByAccountId", "CustomerId"))
                .Add(Restrictions.Eq("Status", requestStatus))
                .Add(Restrictions.Ge("CreatedTime", since))
                .SetProjection(Projections.Distinct(Projections.Property("CustomerId")))
                .List<Guid>();
        }
    }
}
