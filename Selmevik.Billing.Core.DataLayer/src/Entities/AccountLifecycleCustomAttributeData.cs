using System;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// Entity class for account lifecycle custom attribute table.
    /// </summary>
    [Serializable]
    public class AccountLifecycleCustomAttributeData : IDataObject
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public AccountLifecycleCustomAttributeData() : this(string.Empty, string.Empty, Guid.Empty)
        { }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name">Custom attribute name.</param>
        /// <param name="value">Custom attribute value.</param>
        /// <param name="account">Account to which custom attribute belongs.</param>
        public AccountLifecycleCustomAttributeData(string name, string value, Guid account)
        {
            // The parameterless constructor passes empty strings and Guid.Empty here. Name and
            // Value are therefore never null after default construction.
            Name = name;
            Value = value;
            Account = account;
        }

        /// <summary>
        /// Identificator ot custom attribute.
        /// </summary>
        public virtual Guid Id { get; set; }

        /// <summary>
        /// Custom attribute name.
        /// </summary>
        public virtual string Name { get; set; }

        /// <summary>
        /// Custom attribute value.
        /// </summary>
        public virtual string Value { get; set; }

        /// <summary>
        /// Account to which attribute belongs.
        /// </summary>
        public virtual Guid Account { get; set; }

        /// <summary>
        /// Method for comparing two account lifecycle attribute instances.
        /// </summary>
        /// <param name="obj">Other account lifecycle attribute instance.</param>
        /// <returns>True if instances have same Id, False otherwise.</returns>      
        public override bool Equals(object obj)
        {
            // Reference check first, then an exact runtime type match. Different runtime types
            // never compare equal, even with the same Id.
            if (this == obj) return true;
            if (obj == null || obj.GetType() != GetType()) return false;

            var t = (AccountLifecycleCustomAttributeData)obj;

            return (t != null && (Id == t.Id));
        }

        /// <summary>
        /// Method for computing account lifecycle attribute instance hash code.
        /// </summary>
        /// <returns>Instance hash code.</returns>       
        public override int GetHashCode()
        {
            var result = 57;
            // The hash is 1539 (27 * 57) times the Id's hash, wrapping on overflow. Equal Ids give
            // equal hashes, as Equals requires. Id is publicly settable, so do not change it while
            // the instance is in a hash set.
            result = (27 * result) * Id.GetHashCode();

            return result;
        }
    }
}
