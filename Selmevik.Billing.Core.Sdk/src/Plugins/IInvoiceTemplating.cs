/*
 * Plugin that fills a Template for an invoice or a credited invoice in a given culture and returns
 * the filled text as a string.
 */
using System.Globalization;
using Selmevik.Billing.Core.Sdk.BusinessObjects;

namespace Selmevik.Billing.Core.Sdk.Plugins
{
    public interface IInvoiceTemplating : IPlugin
    {
        string FillInvoice(Invoice invoice, CultureInfo culture, Template template);
        string FillCreditedInvoice(CreditedInvoice invoice, CultureInfo culture, Template template);
    }
}
