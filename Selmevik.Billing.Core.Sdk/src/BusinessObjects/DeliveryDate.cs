/*
 * Two data-contract choices, Invoiced at 0 and InvoicedRenewal at 1, serialized by name.
 */
using System.Runtime.Serialization;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    [DataContractAttribute()]
    public enum DeliveryDate
    {
        [EnumMemberAttribute]
        Invoiced = 0,
        [EnumMemberAttribute]
        InvoicedRenewal = 1
    }
}
