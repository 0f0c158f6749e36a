using System.Runtime.Serialization;
using Selmevik.Billing.Core.Sdk.BusinessObjects;

namespace Selmevik.Billing.Core.Sdk.Plugins
{
    /// <summary>
    /// Aggregates result that is returned by rule checks.
    /// </summary>
    [DataContract]
    public class PaymentRuleResult
    {

        /// <summary>
        /// Initializes instance of PaymentRuleResult class.
        /// </summary>
        /// <param name="paymentStatus">Represents payment status as defined by Invoice entity object.</param>
        /// <param name="isInvoicePaid">Specifies wether invoice is paid or not.</param>
        /// <param name="balanceChange">If customer has credits, and result prompts balance change, this parameter specifies how much should balance be changed.</param>
        public PaymentRuleResult(PaymentStatus paymentStatus, bool isInvoicePaid, decimal balanceChange)
        {
            // The three values are set only here. Any consistency between status, the paid flag
            // and the balance change is up to the rule that builds the result.
            PaymentStatus = paymentStatus;
            IsInvoicePaid = isInvoicePaid;
            BalanceChange = balanceChange;
        }


        /// <summary>
        /// Represents payment status as defined by Invoice entity object.
        /// </summary>        
        [DataMember]
        public PaymentStatus PaymentStatus { get; set; }

        /// <summary>
        /// Specifies wether invoice is paid or not.
        /// </summary>
        [DataMember]
        public bool IsInvoicePaid { get; set; }


        /// <summary>
        /// If customer has credits, and result prompts balance change, this parameter specifies how much should balance be changed.
        /// </summary>
        [DataMember]
        public decimal BalanceChange { get; set; }

    }
}
