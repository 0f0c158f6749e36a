/*
 * Queries InternationalData rows by ExternalId, optionally narrowed to one EntityFieldName,
 * through NHibernate criteria on the inherited Session.
 */
using Selmevik.Billing.Core.DataLayer.Entities;
using NHibernate.Criterion;
using System;
using System.Collections.Generic;

namespace Selmevik.Billing.Core.DataLayer.Repositories
{
    public class InternationalRepository : DataRepository<InternationalData>
    {
        /// <summary>
        /// The item id serves as ExternalId here, so this returns every row for the item, whatever
        /// its field name.
        /// </summary>
        public IList<InternationalData> GetItemMultilanguageNamesAndDescriptions(Guid itemId)
        {
            return GetByExternalId(itemId);
        }

        public IList<InternationalData> GetByExternalId(Guid externalId)
        {
            return Session.CreateCriteria(typeof(InternationalData))
                .Add(Restrictions.Eq("ExternalId", externalId))
                .List<InternationalData>();
        }

        public IList<InternationalData> GetByExternalIdAndFieldName(Guid externalId, string fieldName)
        {
            // Both restrictions are combined with AND, and an empty list comes back when nothing
            // matches.
            return Session.CreateCriteria(typeof(InternationalData))
                .Add(Restrictions.Eq("ExternalId", externalId))
                .Add(Restrictions.Eq("EntityFieldName", fieldName))
                .List<InternationalData>();
        }
    }
}
