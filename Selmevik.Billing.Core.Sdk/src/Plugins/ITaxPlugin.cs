/*
 * Plugin returning a TaxRuleResult for a reseller, customer, item, country code and legal number;
 * the second overload also takes a country tag.
 */
using System;
namespace Selmevik.Billing.Core.Sdk.Plugins
{
	public interface ITaxPlugin : IPlugin
	{
        TaxRuleResult GetTax(Guid resellerId, Guid customerId, Guid itemId, string countryCode, string legalNumber);
        TaxRuleResult GetTax(Guid resellerId, Guid customerId, Guid itemId, string countryCode, string countryTag, string legalNumber);
	}
}
