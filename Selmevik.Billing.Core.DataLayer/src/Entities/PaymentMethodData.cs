/*
 * Describes a payment method by its payment provider and the names of its processing and GUI
 * plugins, all stored as strings. Id has a private setter and alone decides equality and hashing,
 * so two rows with the same provider remain distinct.
 */
using System;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    [Serializable]
    public class PaymentMethodData : IDataObject
    {
        public virtual Guid Id { get; private set; }
  
        public virtual string PaymentProvider { get; set; }

        public virtual string PluginName { get; set; }

        public virtual string GuiPluginName { get; set; }

        #region Object overrided methods

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
                return true;

            if (obj == null || obj.GetType() != GetType())
                return false;

            var other = (PaymentMethodData)obj;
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
