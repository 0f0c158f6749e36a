/*
 * Pre-processing handler; it shares OrderProcessedEventArgs with the OnOrderProcessedHandler
 * delegate.
 */
using Selmevik.Billing.Core.Sdk.BusinessObjects;

namespace Selmevik.Billing.Core.Sdk.Events.Orders
{
    public delegate void OnOrderPreProcessedHandler(object sender, OrderProcessedEventArgs args);
}
