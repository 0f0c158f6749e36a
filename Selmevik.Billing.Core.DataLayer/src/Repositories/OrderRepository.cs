using Selmevik.Billing.Core.DataLayer.Entities;
using NHibernate.Criterion;
using System;

namespace Selmevik.Billing.Core.DataLayer.Repositories
{
    /// <summary>
    /// Repository class for operations with orders.
    /// </summary>
    public class OrderRepository : DataRepository<OrderData>
    {
        /// <summary>
        /// Gets order by order number.
        /// </summary>
        /// <param name="orderNumber">Order number.</param>
        /// <param name="resellerId">Reseller Id.</param>
        /// <returns>Order entity.</returns>
        public OrderData GetOrderByNumber(string orderNumber, Guid resellerId)
        {
            // Order numbers are matched within one reseller. UniqueResult returns null when
            // nothing matches and throws when the reseller has more than one order with this
            // number.
            var querry = Session.CreateCriteria(typeof(OrderData))
                .Add(Restrictions.Eq("Number", orderNumber))
                .Add(Restrictions.Eq("ResellerId", resellerId));

            var result = querry.UniqueResult<OrderData>();
            return result;
        }
    }
}
