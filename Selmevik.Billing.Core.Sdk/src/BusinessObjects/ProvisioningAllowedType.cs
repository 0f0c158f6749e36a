/*
 * Four data-contract provisioning conditions, numbered 0 to 3: without payment, after payment, or
 * when the reseller or the customer credit level permits it.
 */
using System.Runtime.Serialization;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    [DataContractAttribute()]
    public enum ProvisioningAllowedType
    {
        [EnumMemberAttribute]
        AllowedWithoutPayment = 0,
        [EnumMemberAttribute]
        AllowedAfterPayment = 1,
        [EnumMemberAttribute]
        AllowedIfResellerCreditLevelPermitsIt = 2,
        [EnumMemberAttribute]
        AllowedIfCustomerCreditLevelPermitsIt = 3
    }
}
