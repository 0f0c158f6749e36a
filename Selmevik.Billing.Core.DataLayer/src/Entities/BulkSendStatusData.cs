/*
 * Records the delivery state of one message in a bulk send job, with its recipient, subject, body,
 * attachment, related entity and timestamps. With no Equals or GetHashCode override, instances
 * compare by reference.
 */
using System;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    [Serializable]
    public class BulkSendStatusData : IDataObject
    {
        public virtual Guid Id { get; set; }

        public virtual string Status { get; set; }

        public virtual BulkSendJobData BulkSendJob { get; set; }

        public virtual Guid ExternalId { get; set; }

        public virtual string Entity { get; set; }

        public virtual string Recipient { get; set; }

        public virtual string Subject { get; set; }

        public virtual string Body { get; set; }

        public virtual string Attachment { get; set; }

        public virtual DateTime InsertTimeStamp { get; set; }

        public virtual DateTime UpdateTimeStamp { get; set; }
    }
}
