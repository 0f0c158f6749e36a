/*
 * Holds one named string attribute of a payment, with a link back to that PaymentData. The
 * parameterless constructor used by NHibernate passes empty strings and a null payment, so the
 * owner must be set before the attribute belongs to a payment. Id has only a private setter and
 * alone decides equality and hashing.
 */
using System;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    [Serializable]
    public class PaymentCustomAttributeData : IDataObject
    {
        public PaymentCustomAttributeData() : this(string.Empty, string.Empty, null)
        {
            // NHibernate constructor
        }

        public PaymentCustomAttributeData(string name, string value, PaymentData payment)
        {
            Name = name;
            Value = value;
            Payment = payment;
        }

        public virtual Guid Id { get; private set; }

        public virtual string Name { get; set; }

        public virtual string Value { get; set; }

        public virtual PaymentData Payment { get; set; }

        #region Object overrided methods

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
                return true;

            if (obj == null || obj.GetType() != GetType())
                return false;

            var other = (PaymentCustomAttributeData)obj;
            return Id == other.Id;
        }

        public override int GetHashCode()
        {
            var hash = 57;
            hash = (27 * hash) * Id.GetHashCode();

            return hash;
        }
        #endregion
    }
}
