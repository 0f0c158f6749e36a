/*
 * Pre-termination handler; it shares SubscriptionTerminatedEventArgs with the post-termination
 * handler.
 */
using Selmevik.Billing.Core.Sdk.BusinessObjects;

namespace Selmevik.Billing.Core.Sdk.Events.Subscriptions
{
    public delegate void OnSubscriptionPreTerminatedHandler(object sender, SubscriptionTerminatedEventArgs args);
}
