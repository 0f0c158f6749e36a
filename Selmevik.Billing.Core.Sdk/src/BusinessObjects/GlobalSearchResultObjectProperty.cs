namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    #region Reference IMPORTS

    using System;
    using System.Collections.Generic;

    using Selmevik.Billing.Core.DataLayer.Entities;

    #endregion

    /// <summary>
    /// This business object contains implementation of the <see cref="GlobalSearchResultObjectProperty" /> service class and all other 
    /// business functionality related to it.
    /// </summary>
    public class GlobalSearchResultObjectProperty
    {
        public Guid ObjectId { get; set; }

        public string ObjectFriendlyId { get; set; }

        public Dictionary<string, List<string>> Values { get; set; }

        /// <summary>
        /// Gets the value indicating objects are identical or not.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>
        /// Boolean value indicating objects are identical or not.
        /// </returns>
        public override bool Equals(object obj)
        {
            // Identity is by ObjectId only; ObjectFriendlyId and Values do not affect equality or
            // hashing.
            if (this == obj)
            {
                return true;
            }

            // Exact type match is required, so a subclass instance never equals a base instance.
            if (obj == null || obj.GetType() != GetType())
            {
                return false;
            }

            GlobalSearchResultObjectProperty osr = (GlobalSearchResultObjectProperty)obj;

            return osr != null &&

                   this.ObjectId == osr.ObjectId;
        }

        /// <summary>
        /// Gets the has code.
        /// </summary>
        /// <returns>
        /// Hash code.
        /// </returns>
        public override int GetHashCode()
        {
            int hash = 57;

            // Multiplies rather than adds, so the result is a fixed multiple of the ObjectId hash;
            // equal ids still give equal hashes.
            hash = 27 * hash * this.ObjectId.GetHashCode();

            return hash;
        }
    }
}
