/*
 * Six invoice states with explicit values 0 to 5, in the order New, Deleted, Sent, Credited,
 * Closed, Open; the data contract serializes them by name, so renaming a member changes what is
 * sent.
 */
using System.Runtime.Serialization;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    [DataContractAttribute()]
    public enum InvoiceStatus
    {
        [EnumMemberAttribute]
        New = 0,
        [EnumMemberAttribute]
        Deleted = 1,
        [EnumMemberAttribute]
        Sent = 2,
        [EnumMemberAttribute]
        Credited = 3,
        [EnumMemberAttribute]
        Closed = 4,
        [EnumMemberAttribute]
        Open = 5
    }
}
