/*
 * Campaign plugin with two methods that each take an Order and return an Order: one applies
 * campaign rules, the other campaign discounts.
 */
using Selmevik.Billing.Core.Sdk.BusinessObjects;
using Selmevik.Billing.Core.Sdk.Plugins;

namespace Selmevik.Billing.Core.Sdk.Plugins
{
    public interface ICampaignPlugin : IPlugin
    {
        Order ApplyCampaignRules( Order order );
        Order ApplyCampaignDiscounts( Order order );
    }
}
