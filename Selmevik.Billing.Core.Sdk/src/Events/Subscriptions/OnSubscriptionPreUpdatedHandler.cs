/*
 * Pre-update handler; it shares SubscriptionUpdatedEventArgs with the post-update handler.
 */
using Selmevik.Billing.Core.Sdk.BusinessObjects;

namespace Selmevik.Billing.Core.Sdk.Events.Subscriptions
{
    public delegate void OnSubscriptionPreUpdatedHandler(object sender, SubscriptionUpdatedEventArgs args);
}
