/*
 * Event arguments that carry the Payment passed to the constructor; the property stays publicly
 * settable.
 */
using Selmevik.Billing.Core.Sdk.BusinessObjects;

namespace Selmevik.Billing.Core.Sdk.Events.Payments
{
    public class PaymentCreatedEventArgs : EventArgsBase
    {
        public PaymentCreatedEventArgs(Payment payment)
        {
            this.Payment = payment;
        }

        public Payment Payment { get; set; }
    }
}
