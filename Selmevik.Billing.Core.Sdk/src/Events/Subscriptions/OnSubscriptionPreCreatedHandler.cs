/*
 * Pre-create handler; it shares SubscriptionCreatedEventArgs with the post-create handler.
 */
using Selmevik.Billing.Core.Sdk.BusinessObjects;

namespace Selmevik.Billing.Core.Sdk.Events.Subscriptions
{
    public delegate void OnSubscriptionPreCreatedHandler(object sender, SubscriptionCreatedEventArgs args);
}
