/*
 * Identifies a terminated subscription only by its Guid, not by the subscription object.
 */
namespace Selmevik.Billing.Core.Sdk.Events.Subscriptions
{
    using System;

    public class SubscriptionTerminatedEventArgs : EventArgsBase
    {
        public SubscriptionTerminatedEventArgs(Guid subscriptionId)
        {
            SubscriptionId = subscriptionId;
        }

        public Guid SubscriptionId { get; set; }
    }
}
