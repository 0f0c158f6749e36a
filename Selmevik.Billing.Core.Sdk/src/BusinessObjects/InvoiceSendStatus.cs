/*
 * Two invoice send states, Unsent at 0 and Sent at 1, serialized by name.
 */
using System.Runtime.Serialization;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    [DataContractAttribute()]
    public enum InvoiceSendStatus
    {
        [EnumMemberAttribute]
        Unsent = 0,
        [EnumMemberAttribute]
        Sent = 1
    }
}
