using Selmevik.Billing.Core.Sdk.BusinessObjects;
using Selmevik.Billing.Core.Sdk.Events;

namespace Selmevik.Billing.Core.Sdk.Events.Orders
{
    /// <summary>
    /// Defines signature of <see cref="OnOrderProcessedHandler"/> method.
    /// </summary>
    /// <param name="sender">The object that invoked the event.</param>
    /// <param name="args"><see cref="OrderProcessedEventArgs"/> object containing information about this event.</param>
    public delegate void OnOrderProcessedHandler(object sender, OrderProcessedEventArgs args);
}
