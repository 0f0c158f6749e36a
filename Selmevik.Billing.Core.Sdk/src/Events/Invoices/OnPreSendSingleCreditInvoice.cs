/*
 * Handler signature receiving PreSendSingleCreditInvoiceEventArgs before a single credit invoice
 * is sent.
 */
namespace Selmevik.Billing.Core.Sdk.Events.Invoices
{
    public delegate void OnPreSendSingleCreditInvoice(object sender, PreSendSingleCreditInvoiceEventArgs args);
}
