/*
 * Lists every termination origin or fetches one by name.
 */
using System.Collections.Generic;
using Selmevik.Billing.Core.DataLayer.Entities;
using NHibernate.Criterion;

namespace Selmevik.Billing.Core.DataLayer.Repositories
{
    /// <summary>
    /// TerminationOriginRepository
    /// </summary>
    public class TerminationOriginRepository : DataRepository<TerminationOriginData>
    {
        /// <summary>
        /// No restrictions are added, so every row is returned.
        /// </summary>
        public IList<TerminationOriginData> ListAll()
        {
            return Session.CreateCriteria(typeof(TerminationOriginData))
                .List<TerminationOriginData>();
        }

        /// <summary>
        /// Unlike ReportRepository.GetByName, no IgnoreCase is applied, so case handling follows
        /// the database's own comparison. Zero matches give null and several make UniqueResult
        /// throw.
        /// </summary>
        public TerminationOriginData GetByName(string name)
        {
            return Session.CreateCriteria(typeof(TerminationOriginData))
                .Add(Restrictions.Eq("Name", name))
                .UniqueResult<TerminationOriginData>();
        }
    }
}
