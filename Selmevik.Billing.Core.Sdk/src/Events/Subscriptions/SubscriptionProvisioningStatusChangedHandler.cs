/*
 * Handler signature for provisioning status changes, receiving the sender and
 * SubscriptionProvisioningStatusChangedEventArgs.
 */
using Selmevik.Billing.Core.Sdk.BusinessObjects;

namespace Selmevik.Billing.Core.Sdk.Events.Subscriptions
{
    public delegate void SubscriptionProvisioningStatusChangedHandler(object sender, SubscriptionProvisioningStatusChangedEventArgs args);
}
