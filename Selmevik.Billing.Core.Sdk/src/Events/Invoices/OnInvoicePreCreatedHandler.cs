/*
 * Handler signature receiving the sender and InvoicePreCreatedEventArgs before invoice creation.
 */
using Selmevik.Billing.Core.Sdk.BusinessObjects;

namespace Selmevik.Billing.Core.Sdk.Events.Invoices
{
    public delegate void OnInvoicePreCreatedHandler(object sender, InvoicePreCreatedEventArgs args);
}
