/*
 * Specialises Notification for invoices, carrying only the invoice's Id to and from
 * InvoiceNotificationData. Both mapping directions silently ignore a null entity and any
 * NotificationData that is not an InvoiceNotificationData.
 */
using System.Runtime.Serialization;
using Selmevik.Billing.Core.DataLayer.Entities;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects {
    [DataContract]
    public class InvoiceNotification : Notification {
        [DataMember]
        public Invoice Invoice { get; set; }

        public override NotificationData DataObject
        {
            get
            {
                InvoiceNotificationData dataObject = new InvoiceNotificationData();
                dataObject.Id = this.Id;
                dataObject.Type = this.Type;
                dataObject.TimeStamp = this.TimeStamp;
                // Only the invoice Id is written, so the entity refers to the invoice by a stub,
                // and Invoice must be non-null here.
                dataObject.Invoice = new InvoiceData() { Id = this.Invoice.Id };
                return dataObject;
            }
            set
            {
                // A null value or another notification subtype leaves this object unchanged
                // instead of throwing.
                if (value == null || !(value is InvoiceNotificationData))
                    return;

                this.Id = value.Id;
                this.Type = value.Type;
                this.TimeStamp = value.TimeStamp;
                // The loaded Invoice holds only its Id, and the entity's Invoice must be non-null.
                this.Invoice = new Invoice() { Id = ((InvoiceNotificationData)value).Invoice.Id };
            }
        }

        public override void UpdateDataObject(NotificationData dataObject) {
            // The same type guard as the setter, so the method never casts an unrelated
            // notification entity.
            if (dataObject == null || !(dataObject is InvoiceNotificationData))
                return;

            dataObject.Id = this.Id;
            dataObject.Type = this.Type;
            dataObject.TimeStamp = this.TimeStamp;
            ((InvoiceNotificationData)dataObject).Invoice = new InvoiceData() { Id = this.Invoice.Id };
        }
    }
}
