/*
 * NotificationData subtype that ties a notification to one AccountDetailsData account.
 */
namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// AccountNotificationData
    /// </summary>
    public class AccountNotificationData : NotificationData
    {
        public virtual AccountDetailsData Account { get; set; }
    }
}
