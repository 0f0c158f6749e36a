/*
 * Carries a newly created subscription along with a flag that asks for an invoice to be created.
 */
namespace Selmevik.Billing.Core.Sdk.Events.Subscriptions
{
    using Sdk.BusinessObjects;

    public class SubscriptionCreatedEventArgs : EventArgsBase
    {
        public SubscriptionCreatedEventArgs(Subscription subscription)
        {
            Subscription = subscription;
            // The invoice flag starts as true and stays settable after construction.
            CreateInvoice = true;
        }

        public Subscription Subscription { get; set; }

        public bool CreateInvoice { get; set; }
    }
}
