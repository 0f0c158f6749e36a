/*
 * Describes usage for one account between a start and an end time. It holds the per-item usages
 * plus subtotal, taxes and total in the report's currency, and is marked for both binary and
 * data-contract serialization. No code here derives the totals from the usages; they are plain
 * values set by whoever builds the report.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects {
    [Serializable]
    [DataContract]
    public class UsageReport {
        [DataMember]
        public Guid AccountId { get; set; }

        [DataMember]
        public Currency Currency { get; set; }

        [DataMember]
        public DateTime StartTime { get; set; }

        [DataMember]
        public DateTime EndTime { get; set; }

        [DataMember]
        public IList<ItemUsage> ItemUsages { get; set; }

        [DataMember]
        public decimal Subtotal { get; set; }

        [DataMember]
        public decimal Taxes { get; set; }

        [DataMember]
        public decimal Total { get; set; }
    }
}
