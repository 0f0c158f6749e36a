using System;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// Class that encapsulates database entity for configuration.
    /// </summary>
    [Serializable]
    public class ApplicationConfigurationData : IDataObject
    {
        /// <summary>
        /// Configuration Id.
        /// </summary>
        public virtual Guid Id { get; set; }

        /// <summary>
        /// Configuration key.
        /// </summary>
        public virtual string Key { get; set; }

        /// <summary>
        /// Configuration value.
        /// </summary>
        public virtual string Value { get; set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        public ApplicationConfigurationData() : this(string.Empty, string.Empty)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="key">Configuration key.</param>
        /// <param name="value">Configuration value.</param>
        public ApplicationConfigurationData(string key, string value)
        {
            // The default constructor passes empty strings, so Key and Value start non-null.
            Key = key;
            Value = value;
        }


        /// <summary>
        /// Method for comparing two configuration instances.
        /// </summary>
        /// <param name="obj">Other configuration instance.</param>
        /// <returns>True if instances have same Id, False otherwise.</returns>
        public override bool Equals(object obj)
        {
            // Reference check first, then an exact runtime type match. Two entries with the same
            // Key but different Ids are not equal.
            if (this == obj) return true;
            if (obj == null || obj.GetType() != GetType()) return false;

            var t = (ApplicationConfigurationData)obj;

            return (Id == t.Id);
        }

        /// <summary>
        /// Method for computing configuration instance hash code.
        /// </summary>
        /// <returns>Instance hash code.</returns>        
        public override int GetHashCode()
        {
            var result = 57;
            // The hash is 1539 (27 * 57) times the Id's hash, wrapping on overflow. Id is publicly
            // settable, so it must not change while the instance is in a hash-based collection.
            result = (27 * result) * Id.GetHashCode();

            return result;
        }
    }
}
