using System;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// Class that represents entity for Item Property. Item properies can be numeric and non-numeric.
    /// </summary>
    [Serializable]
    public class ItemPropertyData : IDataObject
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public ItemPropertyData() : this(string.Empty, string.Empty, string.Empty)
        { }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name">Item property name.</param>
        /// <param name="value">Item property value.</param>
        /// <param name="suffix">Item property suffix.</param>
        public ItemPropertyData(string name, string value, string suffix)
        {
            // The default constructor supplies empty strings, so Name, Value and Suffix start
            // non-null. Item stays null until it is set.
            Name = name;
            Value = value;
            Suffix = suffix;
        }

        /// <summary>
        /// Item property unique identifier.
        /// </summary>
        public virtual Guid Id { get; private set; }

        /// <summary>
        /// Item property name.
        /// </summary>
        public virtual string Name { get; set; }

        /// <summary>
        /// Item property value.
        /// </summary>
        public virtual string Value { get; set; }

        /// <summary>
        /// Reference to item to which this property belongs.
        /// </summary>
        public virtual ItemData Item { get; set; }

        /// <summary>
        /// Item property suffix.
        /// </summary>
        public virtual string Suffix { get; set; }


        /// <summary>
        /// Method for comparing two item property instances.
        /// </summary>
        /// <param name="obj">Other item property instance.</param>
        /// <returns>True if instances have same Id, False otherwise.</returns>
        public override bool Equals(object obj)
        {
            // Reference check first, then an exact runtime type match. Different runtime types
            // never compare equal, even with the same Id.
            if (this == obj) return true;
            if (obj == null || obj.GetType() != GetType()) return false;


            var t = (ItemPropertyData)obj;

            return (Id == t.Id);
        }

        /// <summary>
        /// Method for computing item property instance hash code.
        /// </summary>
        /// <returns>Instance hash code.</returns>    
        public override int GetHashCode()
        {
            var result = 57;
            // The hash is 1539 (27 * 57) times the Id's hash, wrapping on overflow. Equal Ids give
            // equal hashes, matching Equals. Id has no public setter, so outside code cannot shift
            // the hash.
            result = (27 * result) * Id.GetHashCode();

            return result;
        }
    }
}
