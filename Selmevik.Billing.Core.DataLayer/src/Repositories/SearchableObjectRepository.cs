/*
 * Returns every searchable object, ordered by ascending int Id, through a criteria query on the
 * inherited Session.
 */
using System.Collections.Generic;
using NHibernate.Criterion;

using Selmevik.Billing.Core.DataLayer.Entities;

namespace Selmevik.Billing.Core.DataLayer.Repositories {
    public class SearchableObjectRepository : DataRepository<SearchableObjectData> {
        public IList<SearchableObjectData> GetAllSearchableObjects() {
            var criteria = Session.CreateCriteria(typeof (SearchableObjectData));
            // Without this order, the database may return rows in any order.
            criteria.AddOrder(Order.Asc("Id"));

            return criteria.List<SearchableObjectData>();
        }
    }
}
