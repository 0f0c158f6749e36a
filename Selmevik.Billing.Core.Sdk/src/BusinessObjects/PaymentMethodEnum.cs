/*
 * Four data-contract payment methods numbered 0 to 3; Undefined is 3, so a default-initialized
 * value is CreditCard, not Undefined.
 */
using System.Runtime.Serialization;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    [DataContractAttribute()]
    public enum PaymentMethodEnum
    {
        [EnumMemberAttribute]
        CreditCard = 0,
        [EnumMemberAttribute]
        DirectPayment = 1,
        [EnumMemberAttribute]
        BankGiro = 2,
        [EnumMemberAttribute]
        Undefined = 3
    }
}
