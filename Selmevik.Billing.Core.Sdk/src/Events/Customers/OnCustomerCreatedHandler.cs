/*
 * Handler signature for customer creation, taking the sender and CustomerCreatedEventArgs.
 */
using Selmevik.Billing.Core.Sdk.BusinessObjects;

namespace Selmevik.Billing.Core.Sdk.Events.Customers
{
    public delegate void OnCustomerCreatedHandler(object sender, CustomerCreatedEventArgs args);
}
