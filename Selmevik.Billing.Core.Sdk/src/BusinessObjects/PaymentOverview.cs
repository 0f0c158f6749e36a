/*
 * Data-contract pair of a received payment amount and the symbol of its currency.
 */
using System.Runtime.Serialization;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    [DataContract]
	public class PaymentOverview
    {
        [DataMember]
        public decimal PaymentReceived { get; set; }
        
        [DataMember]
        public string CurrencySymbol { get; set; }
	}
}
