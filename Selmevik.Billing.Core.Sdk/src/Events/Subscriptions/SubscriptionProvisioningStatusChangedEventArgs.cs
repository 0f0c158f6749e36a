/*
 * Carries a subscription together with its new provisioning status, held as a plain string and
 * kept separate from the subscription's general status.
 */
namespace Selmevik.Billing.Core.Sdk.Events.Subscriptions
{
    using Sdk.BusinessObjects;

    public class SubscriptionProvisioningStatusChangedEventArgs : EventArgsBase
    {
        public SubscriptionProvisioningStatusChangedEventArgs(Subscription subscription, string newProvisioningStatus)
        {
            Subscription = subscription;
            NewProvisioningStatus = newProvisioningStatus;
        }

        public Subscription Subscription { get; set; }

        public string NewProvisioningStatus { get; set; }
    }
}
