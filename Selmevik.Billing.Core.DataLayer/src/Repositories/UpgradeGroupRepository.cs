using Selmevik.Billing.Core.DataLayer.Entities;
using NHibernate.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Selmevik.Billing.Core.DataLayer.Repositories
{
    public class UpgradeGroupRepository : DataRepository<UpgradeGroupData>
    {
        /// <summary>
        /// Get groups defined with exact parameters
        /// </summary>
        /// <param name="itemId">ItemId</param>
        /// <returns>IList<UpgradeGroupData></returns>
        public IList<UpgradeGroupData> GetGroupsContainingItem(Guid itemId)
        {
            // Finds every group in which any member has this ItemId. The condition is translated
            // to SQL, and an empty list is returned when there is no match.
            return
                this.Session.Query<UpgradeGroupData>()
                .Where(g => g.Items.Any(i => i.ItemId == itemId))
                .ToList<UpgradeGroupData>();
        }

        /// <summary>
        /// Get upgrade group defined with exact parameters
        /// </summary>
        /// <param name="name">Name of upgrade group</param>
        /// <returns>IList<UpgradeGroupData></returns>
        public IList<UpgradeGroupData> GetByName(string name)
        {
            // name.Trim() throws when name is null. Only the argument is trimmed, so a stored name
            // with surrounding spaces does not match.
            return
                this.Session.Query<UpgradeGroupData>()
                .Where(g => g.Name == name.Trim())
                .ToList<UpgradeGroupData>();
        }

        /// <summary>
        /// Gets list of all upgrade groups from database
        /// </summary>
        /// <returns>IList fo upgrade groups</returns>
        public IList<UpgradeGroupData> GetAll()
        {
            // Loads every group in a single query with no paging, so the list grows with the
            // table.
            return this.Session.Query<UpgradeGroupData>().ToList<UpgradeGroupData>();
        }
    }
}
