/*
 * Carries the subscription that was extended; unlike its sibling event classes here, it names no
 * base class.
 */
namespace Selmevik.Billing.Core.Sdk.Events.Subscriptions
{
    using Sdk.BusinessObjects;

    public class SubscriptionExtendedEventArgs
    {
        public SubscriptionExtendedEventArgs(Subscription subscription)
        {
            Subscription = subscription;
        }

        public Subscription Subscription { get; set; }
    }
}
