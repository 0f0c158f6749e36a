/*
 * Four counter kinds, Invoice through Subscription, with explicit values 0 to 3.
 */
namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    public enum SequenceCounterType
    {
        Invoice = 0,
        CreditedInvoice = 1,
        Order = 2,
        Subscription = 3
    }
}
