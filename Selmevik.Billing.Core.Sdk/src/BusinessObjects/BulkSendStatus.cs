/*
 * Carries one bulk-send status record as a serializable business object and converts it to and
 * from the BulkSendStatusData entity. Reading DataObject builds a fresh entity from the ten scalar
 * fields. Assigning DataObject copies those fields back in. UpdateDataObject writes them onto an
 * entity the caller already holds, so that entity can be saved without being replaced. The
 * BulkSendJob reference takes no part in any of the three conversions and keeps whatever value it
 * was given directly.
 */
using System;
using System.Runtime.Serialization;
using Selmevik.Billing.Core.DataLayer.Entities;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    [DataContract]
    public class BulkSendStatus : IBusinessObject<BulkSendStatusData>
    {
        /// <summary>
        /// Public property of Id
        /// </summary>

        [DataMember]
        public Guid Id { get; set; }

        /// <summary>
        /// Public property of Status
        /// </summary>
        [DataMember]
        public string Status { get; set; }
        /// <summary>
        /// Public property of BulkSendJob
        /// </summary>
        [DataMember]
        public BulkSendJob BulkSendJob { get; set; }
        /// <summary>
        /// Public property of ExternalId
        /// </summary>
        [DataMember]
        public Guid ExternalId { get; set; }

        /// <summary>
        /// Public property of Entity
        /// </summary>
        [DataMember]
        public string Entity { get; set; }

        /// <summary>
        /// Public property of Recipient
        /// </summary>
        [DataMember]
        public string Recipient { get; set; }

        /// <summary>
        /// Public property of Subject
        /// </summary>
        [DataMember]
        public string Subject { get; set; }

        /// <summary>
        /// Public property of Body
        /// </summary>
        [DataMember]
        public string Body { get; set; }

        /// <summary>
        /// Public property of Attachment
        /// </summary>
        [DataMember]
        public string Attachment { get; set; }

        /// <summary>
        /// Public property of InsertTimeStamp
        /// </summary>
        [DataMember]
        public DateTime InsertTimeStamp { get; set; }

        /// <summary>
        /// Public property of UpdateTimeStamp
        /// </summary>
        [DataMember]
        public DateTime UpdateTimeStamp { get; set; }

        /// <summary>
        /// Each read returns a new instance, so changes made to the returned entity do not flow
        /// back into this object; assign it back or call UpdateDataObject to move data the other
        /// way.
        /// </summary>
        public BulkSendStatusData DataObject
        {
            get
            {
                // Id is copied along with the rest, so the new entity keeps this object's
                // identity.
                BulkSendStatusData tempObj = new BulkSendStatusData()
                {
                    Id = this.Id,
                    Status = this.Status,
                    InsertTimeStamp = this.InsertTimeStamp,
                    UpdateTimeStamp = this.UpdateTimeStamp,
                    ExternalId = this.ExternalId,
                    Entity = this.Entity,
                    Recipient = this.Recipient,
                    Subject = this.Subject,
                    Body = this.Body,
                    Attachment = this.Attachment,
                };

                return tempObj;
            }
            set
            {
                // A null assignment is ignored and leaves every current field as it was, rather
                // than clearing them.
                if (value == null)
                    return;

                Id = value.Id;
                Status = value.Status;
                InsertTimeStamp = value.InsertTimeStamp;
                UpdateTimeStamp = value.UpdateTimeStamp;
                ExternalId = value.ExternalId;
                Entity = value.Entity;
                Recipient = value.Recipient;
                Subject = value.Subject;
                Body = value.Body;
                Attachment = value.Attachment;
            }
        }

        /// <summary>
        /// Copies in place onto the given entity, Id and both timestamps included, so the entity
        /// takes on this object's identity; the argument must not be null, as the first assignment
        /// dereferences it.
        /// </summary>
        public void UpdateDataObject(BulkSendStatusData dataObject)
        {
            dataObject.Id = this.Id;
            dataObject.Status = this.Status;
            dataObject.InsertTimeStamp = this.InsertTimeStamp;
            dataObject.UpdateTimeStamp = this.UpdateTimeStamp;
            dataObject.ExternalId = this.ExternalId;
            dataObject.Entity = this.Entity;
            dataObject.Recipient = this.Recipient;
            dataObject.Subject = this.Subject;
            dataObject.Body = this.Body;
            dataObject.Attachment = this.Attachment;
        }
    }
}
