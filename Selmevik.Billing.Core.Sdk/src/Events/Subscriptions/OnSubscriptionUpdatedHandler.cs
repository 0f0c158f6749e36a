/*
 * Handler signature for subscription updates, receiving the sender and
 * SubscriptionUpdatedEventArgs.
 */
using Selmevik.Billing.Core.Sdk.BusinessObjects;

namespace Selmevik.Billing.Core.Sdk.Events.Subscriptions
{
    public delegate void OnSubscriptionUpdatedHandler(object sender, SubscriptionUpdatedEventArgs args);
}
