using Selmevik.Billing.Core.Sdk.BusinessObjects;
using Selmevik.Billing.Core.Sdk.Events;

namespace Selmevik.Billing.Core.Sdk.Events.Payments
{
    /// <summary>
    /// Defines signature of <see cref="OnPaymentPreCreatedHandler"/> method.
    /// </summary>
    /// <param name="sender">The object that invoked the event.</param>
    /// <param name="args"><see cref="PaymentCreatedEventArgs"/> object containing information about this event.</param>
    public delegate void OnPaymentPreCreatedHandler(object sender, PaymentCreatedEventArgs args);
}
