using System;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// Class that represents entity for Item Tag.
    /// </summary>
    [Serializable]
    public class ItemTagData : IDataObject
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public ItemTagData() : this(string.Empty)
        { }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="value">Item tag value.</param>
        public ItemTagData(string value)
        {
            // The default constructor passes an empty string, so Value starts non-null.
            Value = value;
        }

        /// <summary>
        /// Item tag unique identifier.
        /// </summary>
        public virtual Guid Id { get; set; }

        /// <summary>
        /// Item tag value.
        /// </summary>
        public virtual string Value { get; set; }

        /// <summary>
        /// Method for comparing two item tag instances.
        /// </summary>
        /// <param name="obj">Other item tag instance.</param>
        /// <returns>True if instances have same Id, False otherwise.</returns>
        public override bool Equals(object obj)
        {
            if (this == obj) return true;
            // Reference check first, then an exact runtime type match. Only Id decides equality,
            // not Value.
            if (obj == null || obj.GetType() != GetType()) return false;

            var t = (ItemTagData)obj;

            return (Id == t.Id);
        }

        /// <summary>
        /// Method for computing item tag instance hash code.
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
