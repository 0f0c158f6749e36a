using Selmevik.Billing.Core.DataLayer.Entities;
using NHibernate.Criterion;

namespace Selmevik.Billing.Core.DataLayer.Repositories
{
    /// <summary>
    /// BulkSendJobRepository
    /// </summary>
    public class BulkSendJobRepository : DataRepository<BulkSendJobData>
    {
    }
}
