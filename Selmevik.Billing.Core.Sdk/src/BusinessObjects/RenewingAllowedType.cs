/*
 * Two data-contract renewal conditions, reusing the names and values 0 and 1 of
 * ProvisioningAllowedType.
 */
using System.Runtime.Serialization;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    [DataContractAttribute()]
    public enum RenewingAllowedType
    {
        [EnumMemberAttribute]
        AllowedWithoutPayment = 0,
        [EnumMemberAttribute]
        AllowedAfterPayment = 1
    }
}
