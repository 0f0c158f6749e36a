using System;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// PaymentTransactionCustomAttributeData
    /// </summary>
    [Serializable]
    public class PaymentTransactionCustomAttributeData : IDataObject
    {
        /// <summary>
        /// PaymentTransactionCustomAttributeData constructor
        /// </summary>
        public PaymentTransactionCustomAttributeData() : this(string.Empty, string.Empty, null)
        {
        }

        /// <summary>
        /// PaymentTransactionCustomAttributeData constructor
        /// </summary>
        /// <param name="name">Name</param>
        /// <param name="value">Value</param>
        /// <param name="paymentTransaction">PaymentTransaction</param>
        public PaymentTransactionCustomAttributeData(string name, string value, PaymentTransactionData paymentTransaction)
        {
            // The parameterless constructor passes empty strings and no owning transaction.
            Name = name;
            Value = value;
            PaymentTransaction = paymentTransaction;
        }

        public virtual Guid Id { get; set; }
        public virtual string Name { get; set; }
        public virtual string Value { get; set; }
        public virtual PaymentTransactionData PaymentTransaction { get; set; }

        /// <summary>
        /// Check if our object is equal with other object
        /// </summary>
        /// <param name="obj">Object to check with</param>
        /// <returns>True/False</returns>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            if (obj == null || obj.GetType() != GetType()) return false;
            PaymentTransactionCustomAttributeData other = (PaymentTransactionCustomAttributeData)obj;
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
            // The hash is taken from Id alone, in line with Equals.
            result = 27 * result * (this.Id.GetHashCode());
            return result;
        }
    }
}
