/*
 * Send handler for credited invoices; it shares SendInvoiceEventArgs with the OnSendInvoice
 * delegate.
 */
namespace Selmevik.Billing.Core.Sdk.Events.Invoices
{
    public delegate void OnSendCreditedInvoice(object sender, SendInvoiceEventArgs args);
}
