/*
 * Pre-change handler; it shares SubscriptionChangedStatusEventArgs with the post-change handler.
 */
using Selmevik.Billing.Core.Sdk.BusinessObjects;

namespace Selmevik.Billing.Core.Sdk.Events.Subscriptions
{
    public delegate void OnSubscriptionPreChangedStatusHandler(object sender, SubscriptionChangedStatusEventArgs args);
}
