/*
 * Template data provider that reads the subscriptions passed under the "Subscriptions" key and
 * turns them into a numbered list of decoded domain names, returned under "DomainNames".
 * Subscriptions without a "DomainName" custom attribute are skipped.
 */
namespace Selmevik.Billing.Core.Sdk.Templating
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    using Selmevik.Billing.Core.Sdk.Plugins;
    using Selmevik.Billing.Core.Sdk.BusinessObjects;
    using Selmevik.Billing.Core.Sdk.BusinessLogic;

    public class FailedDomainsDataProvider : ITemplateDataProvider
    {
        public string Name
        {
            get { return "FailedDomainsDataProvider"; }
            // The setter discards any assignment, so Name always reads the same value.
            set { }
        }

        public ISelmevikBillingApi SelmevikBillingApi { get; set; }

        public Dictionary<string, object> GetData(Dictionary<string, object> providerData)
        {
            IList<Subscription> failedSubscriptions = new List<Subscription>();

            // If the key is missing, the list stays empty and the result is an empty DomainNames
            // array. The cast throws if the value is not an IList<Subscription>.
            if (providerData.ContainsKey("Subscriptions"))
            {
                failedSubscriptions = (IList<Subscription>)providerData["Subscriptions"];
            }

            List<object> failedDomains = new List<object>();
            for (int i = 0; i < failedSubscriptions.Count; i++)
            {
                if (failedSubscriptions[i].CustomAttributes.ContainsKey("DomainName"))
                {
                    // Index follows each subscription's position in the input list, not its
                    // position among the kept entries. For example, if the second of three
                    // subscriptions has no domain, the output reads "1." then "3.".
                    failedDomains.Add(new
                    {
                        Index = String.Format("{0}.", i + 1),
                        DomainName = DomainHelper.DecodeDomainName(failedSubscriptions[i].CustomAttributes["DomainName"])
                    });
                }
            }

            return new Dictionary<string, object>
            {
                { "DomainNames", failedDomains.ToArray() }
            };
        }
    }
}
