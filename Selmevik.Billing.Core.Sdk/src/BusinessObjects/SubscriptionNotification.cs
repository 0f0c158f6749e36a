/*
 * Maps a notification tied to a subscription to and from its data-layer entity, carrying the
 * subscription only as a reference that holds its Id.
 */
using System;
using Selmevik.Billing.Core.DataLayer.Entities;
using System.Runtime.Serialization;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    [DataContract]
    public class SubscriptionNotification : Notification
    {
        [DataMember]
        public Subscription Subscription { get; set; }

        public override NotificationData DataObject
        {
            get
            {
                SubscriptionNotificationData toReturn = new SubscriptionNotificationData();
                toReturn.Id = this.Id;
                toReturn.Type = this.Type;
                toReturn.TimeStamp = this.TimeStamp;
                // Subscription must be set, or this throws; only its Id goes into a new
                // SubscriptionData, so the entity references the subscription without its other
                // fields.
                toReturn.Subscription = new SubscriptionData() { Id = this.Subscription.Id };
                return toReturn;
            }
            set
            {
                // An entity of any other notification type is ignored without error and leaves
                // this object unchanged; the entity's Subscription must be non-null.
                if (value == null || !(value is SubscriptionNotificationData))
                    return;

                this.Id = value.Id;
                this.Type = value.Type;
                this.TimeStamp = value.TimeStamp;
                this.Subscription = new Subscription() { Id = ((SubscriptionNotificationData)value).Subscription.Id };
            }
        }

        public override void UpdateDataObject(NotificationData dataObject)
        {
            // A target that is not a SubscriptionNotificationData is skipped without error.
            if (dataObject == null || !(dataObject is SubscriptionNotificationData))
                return;
            dataObject.Id = this.Id;
            dataObject.Type = this.Type;
            dataObject.TimeStamp = this.TimeStamp;
            ((SubscriptionNotificationData)dataObject).Subscription = new SubscriptionData() { Id = this.Subscription.Id };
        }


    }
}
