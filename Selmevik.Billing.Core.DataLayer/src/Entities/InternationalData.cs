using System;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// Class that represents a piece of international content for a single entity field
    /// </summary>
    [Serializable]
    public class InternationalData : IDataObject
    {
        /// <summary>
        /// Gets the international content item id
        /// </summary>
        public virtual Guid Id { get; private set; }

        /// <summary>
        /// Gets or sets the name of the entity field that is translated
        /// </summary>
        /// <value>The name of the entity field.</value>
        public virtual string EntityFieldName { get; set; }

        /// <summary>
        /// Gets or sets the id of the entity item
        /// </summary>
        /// <value>The external id.</value>
        public virtual Guid ExternalId { get; set; }

        /// <summary>
        /// Gets or sets the international content value for this particular field
        /// </summary>
        public virtual string Value { get; set; }

        /// <summary>
        /// Gets or sets the language.
        /// </summary>
        /// <value>The language.</value>
        public virtual Guid Language { get; set; }

        /// <summary>
        /// Determines whether two InternationalData object have the same value.
        /// </summary>
        /// <param name="obj">The System.Object to compare to the current InternationalData object</param>
        /// <returns>true if the value of the value parameter matches the value of the current InternationalData object; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            // Translations are compared by Id only, not by their field name, entity and language.
            if (ReferenceEquals(this, obj)) return true;
            // A different runtime type always yields false.
            if (obj == null || obj.GetType() != GetType()) return false;

            var internationalData = (InternationalData)obj;

            // Id has a private setter, so new instances hold Guid.Empty and compare as equal to
            // each other.
            return Id == internationalData.Id;
        }

        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// </summary>
        /// <returns>A hash code for the current InternationalData object.</returns>
        public override int GetHashCode()
        {
            unchecked
            {
                var result = 57;
                // The result is 1539 times the Guid hash, wrapping on overflow.
                result = 27 * result * Id.GetHashCode();
                return result;
            }
        }
    }
}
