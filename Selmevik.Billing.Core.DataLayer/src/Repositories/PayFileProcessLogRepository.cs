using NHibernate.Criterion;
using Selmevik.Billing.Core.DataLayer.Entities;

namespace Selmevik.Billing.Core.DataLayer.Repositories
{
    /// <summary>
    /// Represents an object that operates on PayFileProcessLogData
    /// </summary>
    public class PayFileProcessLogRepository : DataRepository<PayFileProcessLogData>
    {
        /// <summary>
        /// Returns a PayFileProcessLogData based on filename and hash
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="hash"></param>
        public PayFileProcessLogData GetByFilenameAndHash(string filename, string hash)
        {
            // A file counts as processed only when both the name and the MD5 hash match. The
            // result is null when nothing matches. UniqueResult throws if more than one row
            // matches the pair.
            return Session.CreateCriteria(typeof (PayFileProcessLogData)).Add(Restrictions.Eq("Filename", filename))
                .Add(Restrictions.Eq("Md5Hash", hash))
                .UniqueResult<PayFileProcessLogData>();
        }
    }
}
