/*
 * Handler signature for customer status changes, taking the sender and
 * CustomerStatusChangedEventArgs.
 */
using Selmevik.Billing.Core.Sdk.BusinessObjects;

namespace Selmevik.Billing.Core.Sdk.Events.Customers
{
   public delegate void OnCustomerStatusChangedHandler(object sender, CustomerStatusChangedEventArgs args);
}
