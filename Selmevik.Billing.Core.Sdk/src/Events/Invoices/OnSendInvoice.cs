/*
 * Send handler signature, using the same SendInvoiceEventArgs type as OnSendCreditedInvoice.
 */
namespace Selmevik.Billing.Core.Sdk.Events.Invoices
{
    public delegate void OnSendInvoice(object sender, SendInvoiceEventArgs args);
}
