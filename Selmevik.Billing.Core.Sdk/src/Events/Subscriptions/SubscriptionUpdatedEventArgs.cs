/*
 * Carries a subscription that was updated, holding the whole subscription object in one settable
 * property.
 */
namespace Selmevik.Billing.Core.Sdk.Events.Subscriptions
{
    using Sdk.BusinessObjects;

    public class SubscriptionUpdatedEventArgs : EventArgsBase
    {
        public SubscriptionUpdatedEventArgs(Subscription subscription)
        {
            Subscription = subscription;
        }

        public Subscription Subscription { get; set; }
    }
}
