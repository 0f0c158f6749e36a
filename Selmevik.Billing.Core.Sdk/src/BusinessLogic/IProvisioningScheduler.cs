/*
 * Decides for each subscription whether it should be processed, and sets the cancelProvisionig out
 * flag.
 */
using Selmevik.Billing.Core.Sdk.BusinessObjects;

namespace Selmevik.Billing.Core.Sdk.BusinessLogic
{
    public interface IProvisioningScheduler
    {
        bool ShouldBeProcessed(Subscription subscription, out bool cancelProvisionig);
    }
}
