/*
 * Adds a subscription reference to the notification fields inherited from NotificationData.
 */
namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// SubscriptionNotificationData
    /// </summary>
    public class SubscriptionNotificationData : NotificationData
    {
        public virtual SubscriptionData Subscription { get; set; } 
     }
}
