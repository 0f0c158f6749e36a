/*
 * Represents a subscription to an item. It holds its creator and owning account, its invoice, its
 * start, expiry and next renewal dates, its renewal period, pricing fields, provisioning progress,
 * and attached attributes, prices and notifications. Deleted can only be turned on, through
 * Terminate, because its setter is private and nothing in the class clears it. Equals and
 * GetHashCode use only Id, with an exact runtime-type check.
 */
using System;
using System.Collections.Generic;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// Subscriptions
    /// </summary>
    [Serializable]
    public class SubscriptionData : IDataObject
    {
        public SubscriptionData()
            : this(string.Empty, string.Empty, string.Empty)
        {
        }

        /// <summary>
        /// The timestamps come from two separate local DateTime.Now reads. Only Notifications gets
        /// a list here; CustomAttributes and SubscriptionPrices stay null.
        /// </summary>
        public SubscriptionData(string description, string state, string type)
        {
            this.Description = description;
            this.State = state;
            this.CreatedTime = DateTime.Now;
            this.LastChangeTime = DateTime.Now;
            this.Type = type;
            this.Notifications = new List<SubscriptionNotificationData>();
        }

        public virtual Guid Id { get; set; }
        public virtual string FriendlyId { get; set; }
        public virtual Guid CreatedByAccount { get; set; }
        public virtual Guid Account { get; set; }

        public virtual Guid CustomerId { get; set; }

        public virtual InvoiceData Invoice { get; set; }
        public virtual ItemData Item { get; set; }

        public virtual string Description { get; set; }
        public virtual string State { get; set; }
        public virtual string Type { get; set; }
        public virtual DateTime CreatedTime { get; set; }
        public virtual DateTime LastChangeTime { get; set; }
        /// <summary>
        /// Starts false and changes only through Terminate.
        /// </summary>
        public virtual bool Deleted { get; private set; }
        public virtual DateTime StartDate { get; set; }
        public virtual DateTime ExpirationDate { get; set; }
        public virtual DateTime NextRenewalDate { get; set; }
        public virtual int RenewalPeriod { get; set; }
        public virtual string RenewalPeriodUnit { get; set; }
        public virtual decimal Discount { get; set; }
        public virtual decimal Quantity { get; set; }
        public virtual string Currency { get; set; }
        public virtual bool Recurring { get; set; }
        public virtual int ProvisioningAttempts { get; set; }
        /// <summary>
        /// Null means no attempt time has been stored.
        /// </summary>
        public virtual DateTime? LastProvisioningAttemptTime { get; set; }
        public virtual IList<SubscriptionCustomAttributeData> CustomAttributes { get; set; }
        public virtual IList<SubscriptionPriceData> SubscriptionPrices { get; set; }
        public virtual IList<SubscriptionNotificationData> Notifications { get; set; }
        public virtual string ProvisioningStatus { get; set; }
        public virtual string ProvisioningStatusMessage { get; set; }
        public virtual Guid? OldSubscription { get; set; }
        public virtual int ProvisioningOrder { get; set; }
        public virtual bool IsProvisioningInProgress { get; set; }
        public virtual bool IsDiscountTransferable { get; set; }

        /// <summary>
        /// Marks the subscription deleted in memory only, leaving its state, dates and lists
        /// untouched; calling it again has no further effect.
        /// </summary>
        public virtual void Terminate()
        {
            this.Deleted = true;
        }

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

            SubscriptionData castObject = (SubscriptionData)obj;
            return (this.Id == castObject.Id);
        }

        public override int GetHashCode()
        {
            int hashCode = 57;
            // Gives 1539 times the Id hash, so equal Ids always share a code.
            hashCode = 27 * hashCode * this.Id.GetHashCode();
            return hashCode;
        }
    }
}
