/*
 * Template data validator that accepts the data only when its "Domains" entry holds a non-empty
 * List<DomainStatus>. Validate returns false for a null dictionary, a missing or null entry, an
 * entry of another type (the as cast yields null), or an empty list.
 */
using System.Collections.Generic;
using Selmevik.Billing.Core.Sdk.BusinessObjects;
using Selmevik.Billing.Core.Sdk.Logging;
using Selmevik.Billing.Core.Sdk.Plugins;

namespace Selmevik.Billing.Core.Sdk.Templating
{
    public class AvailableDomainsTemplateDataValidator : ITemplateDataValidator
    {
        /// <summary>
        /// The setter discards assigned values, so Name always returns the fixed string.
        /// </summary>
        public string Name { get { return "AvailableDomainsTemplateDataValidator"; } set { } }

        public ISelmevikBillingApi SelmevikBillingApi { get; set; }

        public string KeyName { get { return "Domains"; } }

        public bool Validate(Dictionary<string, object> templateData)
        {
            if (templateData == null || !templateData.ContainsKey(KeyName) || templateData[KeyName] == null)
            {
                return false;
            }

            List<DomainStatus> domains = templateData[KeyName] as List<DomainStatus>;

            return domains != null && domains.Count > 0;
        }
    }
}
