/*
 * Holds the result of one tax rule for plugins: a percentage, a description and a cumulative flag.
 */
using System.Runtime.Serialization;

namespace Selmevik.Billing.Core.Sdk.Plugins {
    [DataContract]
    public class TaxRuleResult {
        [DataMember]
        public decimal Percentage { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public bool IsCumulative { get; set; }
    }
}
