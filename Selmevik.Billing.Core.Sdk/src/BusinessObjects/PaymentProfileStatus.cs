/*
 * Five data-contract profile states numbered 1 to 5; no member has value 0, so a
 * default-initialized value, 0, matches none of them and is not a defined member.
 */
using System.Runtime.Serialization;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    [DataContractAttribute()]
    public enum PaymentProfileStatus
    {
        [EnumMemberAttribute]
        Active = 1,
        [EnumMemberAttribute]
        Inactive = 2,
        [EnumMemberAttribute]
        DefaultForRenewals = 3,
        [EnumMemberAttribute]
        ActiveForCustomersOnly = 4,
        [EnumMemberAttribute]
        ActiveForPublicOrdersOnly = 5
    }
}
