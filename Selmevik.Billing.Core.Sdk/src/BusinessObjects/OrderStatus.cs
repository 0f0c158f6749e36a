/*
 * Ten order states with explicit values 0 to 9; unlike most enums here, it carries no
 * data-contract attributes.
 */
namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    public enum OrderStatus
    {
        PlacementFailed = 0,
        PlacementOK = 1,
        ProcessingFailed = 2,
        ManualReviewWanted = 3,
        ProcessedOK = 4,
        ReviewOK = 5,
        Deleted = 6,
        TimedOut = 7,
        PendingPayment = 8,
        Processing = 9
    }
}
