/*
 * Carries a subscription together with the new status it changed to.
 */
namespace Selmevik.Billing.Core.Sdk.Events.Subscriptions
{
    using Sdk.BusinessObjects;

    public class SubscriptionChangedStatusEventArgs : EventArgsBase
    {
        public SubscriptionChangedStatusEventArgs(Subscription subscription, string newStatus)
        {
            Subscription = subscription;
            NewStatus = newStatus;
        }

        public Subscription Subscription { get; set; }

        public string NewStatus { get; set; }
    }
}
