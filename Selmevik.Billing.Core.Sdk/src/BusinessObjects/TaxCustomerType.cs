/*
 * Customer kinds for tax rules: Private 0, Business 1, Both 2.
 */
namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    public enum TaxCustomerType
    {
        Private = 0,
        Business = 1,
        Both = 2
    }
}
