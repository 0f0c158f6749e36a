/*
 * Plugin that maps an invoice number string to a reference number string.
 */
namespace Selmevik.Billing.Core.Sdk.Plugins
{
    public interface IReferenceNumberPlugin : IPlugin
    {
        string GetReferenceNumber(string invoiceNumber);
    }
}
