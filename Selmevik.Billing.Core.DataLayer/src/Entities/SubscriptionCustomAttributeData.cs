/*
 * Stores a single name/value attribute belonging to a subscription, with a reference to that
 * subscription. Id has a private setter that nothing in the class assigns. Equals and GetHashCode
 * rely on Id and the exact runtime type.
 */
using System;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// SubscriptionCustomAttributeData
    /// </summary>
    [Serializable]
    public class SubscriptionCustomAttributeData : IDataObject
    {
        /// <summary>
        /// Builds an attribute with an empty name and value and no subscription.
        /// </summary>
        public SubscriptionCustomAttributeData()
            : this(string.Empty, string.Empty, null)
        {
        }

        public SubscriptionCustomAttributeData(string name, string value, SubscriptionData subscriptionData)
        {
            this.Name = name;
            this.Value = value;
            // Only this side of the link is set; the subscription's CustomAttributes list is not
            // updated here.
            this.Subscription = subscriptionData;
        }

        public virtual Guid Id { get; private set; }
        public virtual string Name { get; set; }
        public virtual string Value { get; set; }
        public virtual SubscriptionData Subscription { get; set; }

        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }

            if (obj == null || obj.GetType() != this.GetType())
            {
                return false;
            }

            SubscriptionCustomAttributeData castObject = (SubscriptionCustomAttributeData)obj;
            return (this.Id == castObject.Id);
        }

        public override int GetHashCode()
        {
            int hashCode = 57;
            hashCode = 27 * hashCode * this.Id.GetHashCode();
            return hashCode;
        }
    }
}
