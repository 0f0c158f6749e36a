/*
 * Two data-contract tax modes, Invoice at 0 and InvoicePlusTax1 at 1, serialized by name.
 */
using System.Runtime.Serialization;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    [DataContractAttribute()]
    public enum TaxMode
    {
        [EnumMemberAttribute]
        Invoice = 0,
        [EnumMemberAttribute]
        InvoicePlusTax1 = 1
    }
}
