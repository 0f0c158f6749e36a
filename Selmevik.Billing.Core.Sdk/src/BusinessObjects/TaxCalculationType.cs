/*
 * Tax calculation as Exclusive at 0 or Inclusive at 1, without data-contract attributes.
 */
namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    public enum TaxCalculationType
    {
        Exclusive = 0,
        Inclusive = 1
    }
}
