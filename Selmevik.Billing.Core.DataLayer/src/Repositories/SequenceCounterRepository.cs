/*
 * Fetches the sequence counter for one reseller and counter type. UniqueResult gives null when
 * none exists and throws when the pair matches more than one row.
 */
using System;

using NHibernate.Criterion;

using Selmevik.Billing.Core.DataLayer.Entities;

namespace Selmevik.Billing.Core.DataLayer.Repositories
{
    public class SequenceCounterRepository : DataRepository<SequenceCounterData>
    {
        public SequenceCounterData GetByResellerAndType(Guid resellerId, int counterType)
        {
            return Session.CreateCriteria(
                        typeof(SequenceCounterData))
                        .Add(Restrictions.Eq("ResellerId", resellerId))
                        .Add(Restrictions.Eq("CounterType", counterType))
                        .UniqueResult<SequenceCounterData>();
        }
    }
}
