/*
 * Serializable diagnostics snapshot that holds a single count of payment transactions in progress.
 */
using System.Runtime.Serialization;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects.Diagnostics
{
    [DataContract]
    public class PaymentDiagnostics
    {
        [DataMember]
        public int NumberOfTransactionsInProgress { get; set; }
    }
}
