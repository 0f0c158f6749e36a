/*
 * Plugin test that returns true or false for a single order line.
 */
using Selmevik.Billing.Core.Sdk.Plugins;
using Selmevik.Billing.Core.Sdk.BusinessObjects;

namespace Selmevik.Billing.Core.Sdk.Plugins
{
    public interface IDiscountItemConditionHandler : IPlugin
    {
        bool TestCondition(OrderLine orderLine);
    }
}
