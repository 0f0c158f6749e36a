/*
 * Two invoice kinds, Prepaid at 0 and Postpaid at 1, without data-contract attributes.
 */
namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    public enum InvoiceType
    {
        Prepaid = 0,
        Postpaid = 1
    }
}
