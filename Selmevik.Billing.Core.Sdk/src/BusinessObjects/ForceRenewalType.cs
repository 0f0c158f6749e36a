/*
 * Two data-contract renewal choices: RenewAlways at 0 and RenewOnlyIfActive at 1, serialized by
 * member name.
 */
using System.Runtime.Serialization;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    [DataContractAttribute()]
    public enum ForceRenewalType
    {
        [EnumMemberAttribute]
        RenewAlways = 0,
        [EnumMemberAttribute]
        RenewOnlyIfActive = 1
    }
}
