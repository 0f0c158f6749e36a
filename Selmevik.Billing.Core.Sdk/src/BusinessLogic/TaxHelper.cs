/*
 * Finds the tax plugin for a tax rule name and asks it for the tax on one item for a reseller and
 * customer. Plugins are created through the plugin factory on first use and cached per rule name
 * in a static dictionary for the life of the process. An empty rule name short-circuits to a zero
 * tax result without loading any plugin.
 */
using System;
using System.Collections.Generic;
using Selmevik.Billing.Core.DataLayer.Repositories;
using Unity;
using System.Security.Cryptography;
using System.Diagnostics.CodeAnalysis;
using Selmevik.Billing.Core.Sdk.Plugins;

namespace Selmevik.Billing.Core.Sdk.BusinessLogic {
    public static class TaxHelper {
        /// <summary>
        /// The cache key is the exact rule name with the default case-sensitive string comparison.
        /// The stored plugin was built with the API instance passed on the first request for that
        /// name, and later callers get that same instance.
        /// </summary>
        private static readonly Dictionary<string, ITaxPlugin> Plugins = new Dictionary<string, ITaxPlugin>();

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Check done in delegated methods.")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Check done in delegated methods.")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2", Justification = "Check done in delegated methods.")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "3", Justification = "Check done in delegated methods.")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "4", Justification = "Check done in delegated methods.")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "5", Justification = "Check done in delegated methods.")]
        public static TaxRuleResult GetTaxResult(
            string taxRuleName,
            Guid resellerId,
            Guid customerId,
            Guid itemId,
            string countryCode,
            string countryTag,
            string legalNumber,
            ISelmevikBillingApi selmevikBillingApi) {
            // A null or empty rule name means no tax: 0 percent, not cumulative, with an empty
            // description.
            if (string.IsNullOrEmpty(taxRuleName))
                return new TaxRuleResult()
                {
                    Description = string.Empty,
                    IsCumulative = false,
                    Percentage = 0
                };

            ITaxPlugin plugin = GetPlugin(taxRuleName, selmevikBillingApi);
            // All item, party and country arguments go to the plugin unchanged, and the result is
            // whatever the plugin returns.
            return plugin.GetTax(resellerId, customerId, itemId, countryCode, countryTag, legalNumber);
        }

        /// <summary>
        /// The check and the add are locked together, so callers on several threads share one cache.
        /// </summary>
        private static ITaxPlugin GetPlugin(string taxRuleName, ISelmevikBillingApi selmevikBillingApi) {
            lock (Plugins) {
                if (!Plugins.ContainsKey(taxRuleName)) {
                    // If the factory throws, Add is never reached, so nothing is cached and the
                    // next call for that name tries again.
                    Plugins.Add(taxRuleName, PluginFactory.GetPluginByName<ITaxPlugin>(taxRuleName, selmevikBillingApi));
                }

                return Plugins[taxRuleName];
            }
        }
    }
}
