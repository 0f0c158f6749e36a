/*
 * Plugin returning a PaymentRuleResult for a payment against an invoice, with extra string data
 * passed in a dictionary.
 */
using System.Collections.Generic;
using Selmevik.Billing.Core.Sdk.Plugins;
using Selmevik.Billing.Core.Sdk.BusinessObjects;

namespace Selmevik.Billing.Core.Sdk.Plugins
{
    public interface IPaymentRulePlugin : IPlugin
    {
        PaymentRuleResult GetRuleResult(Invoice invoice, Payment payment, Dictionary<string,string> additionalData);
    }
}
