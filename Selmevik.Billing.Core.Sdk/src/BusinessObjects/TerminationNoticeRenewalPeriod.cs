/*
 * Two choices, FullPeriod at 0 and NoticePeriodExcess at 1, without data-contract attributes.
 */
namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    public enum TerminationNoticeRenewalPeriod
    {
        FullPeriod = 0,
        NoticePeriodExcess = 1
    }
}
