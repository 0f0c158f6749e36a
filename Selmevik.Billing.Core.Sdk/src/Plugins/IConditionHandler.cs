/*
 * Plugin test that returns true or false for an order checked against a list of campaign discount
 * condition parameters.
 */
using System.Collections.Generic;
using Selmevik.Billing.Core.Sdk.Plugins;
using Selmevik.Billing.Core.Sdk.BusinessObjects;

namespace Selmevik.Billing.Core.Sdk.Plugins
{
    public interface IConditionHandler : IPlugin
    {
        bool TestCondition(Order order, List<CampaignDiscountConditionParam> campaignDiscountConditionParams);
    }
}
