/*
 * Three credited invoice states, New, Sent and Deleted, with fixed values 0 to 2, serialized by
 * name through the data contract.
 */
using System.Runtime.Serialization;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    [DataContractAttribute()]
    public enum CreditedInvoiceStatus
    {
        [EnumMemberAttribute]
        New = 0,
        [EnumMemberAttribute]
        Sent = 1,
        [EnumMemberAttribute]
        Deleted = 2
    }
}
