/*
 * Handler signature for subscription termination, receiving the sender and
 * SubscriptionTerminatedEventArgs.
 */
using Selmevik.Billing.Core.Sdk.BusinessObjects;

namespace Selmevik.Billing.Core.Sdk.Events.Subscriptions
{
    public delegate void OnSubscriptionTerminatedHandler(object sender, SubscriptionTerminatedEventArgs args);
}
