using Selmevik.Billing.Core.DataLayer.Entities;
using NHibernate.Criterion;

namespace Selmevik.Billing.Core.DataLayer.Repositories
{
    /// <summary>
    /// SubscriptionRepository
    /// </summary>
    public class SubscriptionRepository : DataRepository<SubscriptionData>
    {
    }
}
