/*
 * Handler signature for subscription extension, receiving the sender and
 * SubscriptionExtendedEventArgs.
 */
using Selmevik.Billing.Core.Sdk.BusinessObjects;

namespace Selmevik.Billing.Core.Sdk.Events.Subscriptions
{
    public delegate void OnSubscritpionExtended(object sender, SubscriptionExtendedEventArgs args);
}
