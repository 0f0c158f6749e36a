/*
 * Nine data-contract payment matching states with explicit values, serialized by name;
 * AdjustmentPayment is -1 and the others run from 0 to 7.
 */
using System.Runtime.Serialization;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    [DataContractAttribute()]
    public enum PaymentStatus
    {
        [EnumMemberAttribute]
        UnmatchedNoInvoice = 0,
        [EnumMemberAttribute]
        UnmatchedInvoicePaid = 1,
        [EnumMemberAttribute]
        UnmatchedInvoiceCredited = 2,
        [EnumMemberAttribute]
        LargeOverpayment = 3,
        [EnumMemberAttribute]
        LargeUnderpayment = 4,
        /// <summary>
        /// The only negative value, standing apart from the 0 to 7 run of the other members.
        /// </summary>
        [EnumMemberAttribute]
        AdjustmentPayment = -1,
        [EnumMemberAttribute]
        Ok = 5,
        [EnumMemberAttribute]
        Underpaid = 6,
        [EnumMemberAttribute]
        Overpaid = 7
    }
}
