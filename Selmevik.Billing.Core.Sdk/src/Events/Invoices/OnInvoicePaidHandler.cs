/*
 * Handler signature for paid invoices, receiving the sender and InvoicePaidEventArgs.
 */
using Selmevik.Billing.Core.Sdk.BusinessObjects;

namespace Selmevik.Billing.Core.Sdk.Events.Invoices
{
    public delegate void OnInvoicePaidHandler(object sender, InvoicePaidEventArgs args);
}
