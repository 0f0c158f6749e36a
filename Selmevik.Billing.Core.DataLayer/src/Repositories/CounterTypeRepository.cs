/*
 * Looks up a counter type by its CounterId together with the ArticleNumber of its linked item.
 */
using Selmevik.Billing.Core.DataLayer.Entities;
using NHibernate.Criterion;

namespace Selmevik.Billing.Core.DataLayer.Repositories
{
    /// <summary>
    /// CounterTypeRepository
    /// </summary>
    public class CounterTypeRepository : DataRepository<CounterTypeData>
    {
        /// <summary>
        /// The alias joins the Item association so that its ArticleNumber can be filtered.
        /// UniqueResult gives null when nothing matches and throws when several rows match.
        /// </summary>
        public Entities.CounterTypeData GetByCounterIdAndArticleNumber(string counterId, string articleNumber)
        {
            return Session.CreateCriteria(typeof(CounterTypeData))
                   .CreateAlias("Item", "item")
                   .Add(Restrictions.Eq("CounterId", counterId))
                   .Add(Restrictions.Eq("item.ArticleNumber", articleNumber))
                   .UniqueResult<CounterTypeData>();
        }
    }
}
