/*
 * Data contract for a named tax with a decimal Percent, an ApplyToAmountOnly flag and a string Id.
 */
using System.Runtime.Serialization;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    [DataContract]
    public class Tax
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public decimal Percent { get; set; }

        [DataMember]
        public bool ApplyToAmountOnly { get; set; }


        [DataMember]
        public string Id { get; set; }
    } 
}
