using System.Runtime.Serialization;
using Selmevik.Billing.Core.DataLayer.Entities;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    /// <summary>
    /// Subclasses of this class contain information about order notifications for plugins.
    /// </summary>
    [DataContract]
    public class OrderNotification : Notification
    {
        /// <summary>
        /// Gets or sets the basic order information.
        /// </summary>
        [DataMember]
        public Order Order { get; set; }

        /// <summary>
        /// Gets or sets the associated data object.
        /// </summary>
        public override NotificationData DataObject
        {
            get
            {
                var result = new OrderNotificationData();
                result.Id = this.Id;
                result.Type = this.Type;
                result.TimeStamp = this.TimeStamp;
                // Only the order id is carried, and Order must not be null or this throws.
                result.Order = new OrderData { Id = this.Order.Id };

                return result;
            }

            set
            {
                // Records of any other notification subtype are ignored, which leaves this object
                // unchanged.
                if ((value == null) || !(value is OrderNotificationData))
                {
                    return;
                }

                this.Id = value.Id;
                this.Type = value.Type;
                this.TimeStamp = value.TimeStamp;
                // Only the id of the stored order is kept; its other fields are not loaded here.
                this.Order = new Order { Id = ((OrderNotificationData)value).Order.Id };
            }
        }

        /// <summary>
        /// This method fills datalayer object with sdk object data.
        /// </summary>
        /// <param name="dataObject">Datalayer object to update.</param>
        public override void UpdateDataObject(NotificationData dataObject)
        {
            // The same type check as in the setter, so a record of the wrong kind is left
            // untouched.
            if ((dataObject == null) || !(dataObject is OrderNotificationData))
            {
                return;
            }

            dataObject.Id = this.Id;
            dataObject.Type = this.Type;
            dataObject.TimeStamp = this.TimeStamp;
            ((OrderNotificationData)dataObject).Order = new OrderData { Id = this.Order.Id };
        }
    }
}
