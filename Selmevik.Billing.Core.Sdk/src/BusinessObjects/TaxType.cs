/*
 * Two tax kinds, Vat at 0 and Sales at 1, without attributes.
 */
namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    public enum TaxType
    {
        Vat = 0,
        Sales = 1
    }
}
