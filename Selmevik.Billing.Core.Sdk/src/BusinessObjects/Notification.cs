using System;
using Selmevik.Billing.Core.DataLayer.Entities;
using System.Runtime.Serialization;


namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    /// <summary>
    /// Abstract base for notifications. Each derived class decides how Id, Type and TimeStamp map
    /// to NotificationData through DataObject and UpdateDataObject.
    /// </summary>
    [DataContract]
    public abstract class Notification : IBusinessObject<NotificationData>
    {
        public abstract NotificationData DataObject { get; set; }
        /// <summary>
        /// Public property of Id
        /// </summary>
		
		[DataMember]
        public Guid Id { get; set; }

        /// <summary>
        /// Public property of Type
        /// </summary>
        [DataMember]
        public string Type { get; set; }

        /// <summary>
        /// Public property of TimeStamp
        /// </summary>
        [DataMember]
        public DateTime TimeStamp { get; set; }

        /// <summary>
        /// Implementations copy this object's state onto an existing data object rather than
        /// creating a new one.
        /// </summary>
        public abstract void UpdateDataObject(NotificationData dataObject);
    }
}
