/*
 * Event arguments that pair a Subscription with a CreateInvoice flag. Both values come from the
 * constructor and remain publicly settable afterwards.
 */
using Selmevik.Billing.Core.Sdk.BusinessObjects;

namespace Selmevik.Billing.Core.Sdk.Events.Payments
{
    public class PaymentSubscriptionProvisionedEventArgs : EventArgsBase
    {
        public PaymentSubscriptionProvisionedEventArgs(Subscription subscription, bool createInvoice)
        {
            this.Subscription = subscription;
            this.CreateInvoice = createInvoice;
        }

        public Subscription Subscription { get; set; }

        public bool CreateInvoice { get; set; }
    }
}
