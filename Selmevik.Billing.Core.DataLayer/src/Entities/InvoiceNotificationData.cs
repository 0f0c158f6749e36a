/*
 * NotificationData subtype that ties a notification to one InvoiceData invoice.
 */
namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// InvoiceNotificationData
    /// </summary>
    public class InvoiceNotificationData : NotificationData
    {
        public virtual InvoiceData Invoice { get; set; }
    }
}
