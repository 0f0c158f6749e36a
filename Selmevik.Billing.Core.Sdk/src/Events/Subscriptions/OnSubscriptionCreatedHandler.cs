/*
 * Handler signature for subscription creation, receiving the sender and
 * SubscriptionCreatedEventArgs.
 */
using Selmevik.Billing.Core.Sdk.BusinessObjects;

namespace Selmevik.Billing.Core.Sdk.Events.Subscriptions
{
    public delegate void OnSubscriptionCreatedHandler(object sender, SubscriptionCreatedEventArgs args);
}
