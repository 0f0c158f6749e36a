/*
 * Handler signature receiving PreSendSingleInvoiceEventArgs before a single invoice is sent.
 */
using Selmevik.Billing.Core.Sdk.BusinessObjects;

namespace Selmevik.Billing.Core.Sdk.Events.Invoices
{
	public delegate void OnPreSendSingleInvoice(object sender, PreSendSingleInvoiceEventArgs args);
}
