using System;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// Entity class for pay file processing log table.
    /// </summary>
    public class PayFileProcessLogData : IDataObject
    {
        /// <summary>
        /// Log unique identifier.
        /// </summary>
        public virtual Guid Id { get; set; }

        /// <summary>
        /// Pay file name.
        /// </summary>
        public virtual string Filename { get; set; }

        /// <summary>
        /// Pay file md5 hash.
        /// </summary>
        public virtual string Md5Hash { get; set; }

        /// <summary>
        /// Account identificator to whom pay file was applied.
        /// </summary>
        public virtual Guid AccountId { get; set; }

        /// <summary>
        /// Log timestamp.
        /// </summary>
        public virtual DateTime Timestamp { get; set; }

        /// <summary>
        /// Method for comparing two log instances.
        /// </summary>
        /// <param name="obj">Other log instance.</param>
        /// <returns>True if instances have same Id, False otherwise.</returns>
        public override bool Equals(object obj)
        {
            // Reference check first, then an exact runtime type match. Two logs of the same file
            // and hash with different Ids are not equal.
            if (this == obj) return true;
            if (obj == null || obj.GetType() != GetType()) return false;

            var t = (PayFileProcessLogData)obj;

            return (Id == t.Id);
        }

        /// <summary>
        /// Method for computing log instance hash code.
        /// </summary>
        /// <returns>Instance hash code.</returns>
        public override int GetHashCode()
        {
            var result = 57;
            // The hash is 1539 (27 * 57) times the Id's hash, wrapping on overflow. Id is publicly
            // settable, so it must stay fixed while the instance is hashed.
            result = (27 * result) * Id.GetHashCode();

            return result;
        }
    }
}
