using System;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// PaymentProfileCustomAttributeData
    /// </summary>
    [Serializable]
    public class PaymentProfileCustomAttributeData
    {
        /// <summary>
        /// PaymentProfileCustomAttributeData constructor
        /// </summary>
        public PaymentProfileCustomAttributeData() : this(string.Empty, string.Empty, null)
        {
        }

        /// <summary>
        /// PaymentProfileCustomAttributeData constructor
        /// </summary>
        /// <param name="name">Name</param>
        /// <param name="value">Value</param>
        /// <param name="paymentProfile">PaymentProfile</param>
        public PaymentProfileCustomAttributeData(string name, string value, PaymentProfileData paymentProfile)
        {
            // The parameterless constructor passes empty strings and a null profile, so a fresh
            // attribute has no owner until one is set.
            Name = name;
            Value = value;
            PaymentProfile = paymentProfile;
        }

        public virtual Guid Id { get; set; }
        public virtual string Name { get; set; }
        public virtual string Value { get; set; }
        public virtual PaymentProfileData PaymentProfile { get; set; }

        /// <summary>
        /// Checks if our object is equal with other object
        /// </summary>
        /// <param name="obj">Object to check with</param>
        /// <returns>True/False</returns>
        public override bool Equals(object obj)
        {
            // Equality rests on Id alone. Two unsaved attributes both have an empty Id, so they
            // compare equal even when their names and values differ.
            if (ReferenceEquals(this, obj)) return true;
            if (obj == null || obj.GetType() != GetType()) return false;
            PaymentProfileCustomAttributeData other = (PaymentProfileCustomAttributeData)obj;
            // obj has already been checked for null and type, so the null test on other always
            // passes.
            return other != null && this.Id == other.Id;
        }

        /// <summary>
        /// Calculating our unique identifier hash
        /// </summary>
        /// <returns>Object hash</returns>
        public override int GetHashCode()
        {
            int result = 57;
            // The hash is built from Id only, matching Equals. The arithmetic wraps silently on
            // overflow in an unchecked context.
            result = 27 * result * (this.Id.GetHashCode());
            return result;
        }
    }
}
