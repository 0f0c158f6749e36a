/*
 * Plain record of one counter reading for an account and article, spanning StartTime to EndTime,
 * with a decimal value.
 */
using System;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    public class UsageLogEntry
    {
        public string AccountId { get; set; }

        public string ArticleNumber { get; set; }

        public string CounterId { get; set; }

        public DateTime StartTime { get; set; }

        public DateTime EndTime { get; set; }

        public decimal CounterValue { get; set; }
    }
}
