/*
 * Handler signature for order creation, receiving the sender and OrderCreatedEventArgs.
 */
using Selmevik.Billing.Core.Sdk.BusinessObjects;

namespace Selmevik.Billing.Core.Sdk.Events.Orders
{
    public delegate void OnOrderCreatedHandler(object sender, OrderCreatedEventArgs args);
}
