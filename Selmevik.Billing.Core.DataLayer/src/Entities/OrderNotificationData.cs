/*
 * NotificationData subtype that ties a notification to one order, and OrderData.Notifications
 * holds these.
 */
namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// OrderNotificationData
    /// </summary>
    public class OrderNotificationData : NotificationData
    {
        public virtual OrderData Order { get; set; }
    }
}
