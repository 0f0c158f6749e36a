using Selmevik.Billing.Core.Sdk.BusinessObjects;
using Selmevik.Billing.Core.Sdk.Events;

namespace Selmevik.Billing.Core.Sdk.Events.Payments
{
    /// <summary>
    /// Defines signature of <see cref="OnPaymentSubscriptionProvisionedHandler"/> method.
    /// </summary>
    /// <param name="sender">The object that invoked the event.</param>
    /// <param name="args"><see cref="PaymentSubscriptionProvisionedEventArgs"/> object containing information about this event.</param>
    public delegate void OnPaymentSubscriptionProvisionedHandler(object sender, PaymentSubscriptionProvisionedEventArgs args);
}
