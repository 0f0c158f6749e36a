/*
 * Three data-contract reference kinds numbered from 1; no member is 0, so a default-initialized
 * value matches none of them.
 */
using System.Runtime.Serialization;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    [DataContractAttribute()]
    public enum TransactionReferenceType
    {
        [EnumMemberAttribute]
        Invoice = 1,
        [EnumMemberAttribute]
        Order = 2,
        [EnumMemberAttribute]
        Customer = 3
    }
}
