/*
 * Tracks one bulk send job: how many records were selected, how many went to email and to print,
 * how many were sent, plus status, schedule, timestamps, PDF file names and per-item status
 * records.
 */
using System;
using System.Collections.Generic;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// BulkSendJobData
    /// </summary>
    [Serializable]
    public class BulkSendJobData : IDataObject
    {
        /// <summary>
        /// There is no Equals override, so instances compare by reference, and code outside this
        /// class cannot assign Id.
        /// </summary>
        public virtual Guid Id { get; private set; }
        public virtual int TotalSelected { get; set; }
        public virtual int TotalForEmail { get; set; }
        public virtual int TotalForPrint { get; set; }
        public virtual int Sent { get; set; }
        public virtual string Status { get; set; }
        public virtual DateTime Schedule { get; set; }
        public virtual DateTime InsertTimeStamp { get; set; }
        public virtual DateTime UpdateTimeStamp { get; set; }
        public virtual string PdfFilenames { get; set; }
        public virtual IList<BulkSendStatusData> BulkSendStatuses { get; set; }
    }
}
