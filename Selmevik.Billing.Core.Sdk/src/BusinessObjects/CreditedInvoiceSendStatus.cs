/*
 * Two send states for credited invoices, UnSent at 0 and Sent at 1, serialized by name.
 */
using System.Runtime.Serialization;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    [DataContractAttribute()]
    public enum CreditedInvoiceSendStatus
    {
        [EnumMemberAttribute]
        UnSent = 0,
        [EnumMemberAttribute]
        Sent = 1
    }
}
