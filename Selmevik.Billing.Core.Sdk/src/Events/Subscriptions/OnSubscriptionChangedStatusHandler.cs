/*
 * Handler signature for subscription status changes, receiving the sender and
 * SubscriptionChangedStatusEventArgs.
 */
using Selmevik.Billing.Core.Sdk.BusinessObjects;

namespace Selmevik.Billing.Core.Sdk.Events.Subscriptions
{
    public delegate void OnSubscriptionChangedStatusHandler(object sender, SubscriptionChangedStatusEventArgs args);
}
