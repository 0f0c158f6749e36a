/*
 * Template data provider that turns a subscription and an invoice date into a single domainInfo
 * record. The record holds the decoded domain name, the invoice date and the subscription's next
 * renewal date.
 */
using System;
using System.Collections.Generic;
using Selmevik.Billing.Core.Sdk.BusinessLogic;
using Selmevik.Billing.Core.Sdk.BusinessObjects;
using Selmevik.Billing.Core.Sdk.Plugins;

namespace Selmevik.Billing.Core.Sdk.Templating
{
    public class DomainRenewalDataProvider : ITemplateDataProvider, IPlugin
    {
        public string Name
        {
            get { return "DomainRenewalDataProvider"; }
            // The name is fixed; assignments are ignored.
            set { }
        }

        public ISelmevikBillingApi SelmevikBillingApi { get; set; }

        public Dictionary<string, object> GetData(Dictionary<string, object> providerData)
        {
            // If either input is missing, this returns null rather than an empty dictionary.
            // Present values must be a Subscription and a DateTime, or the casts throw.
            if (!providerData.ContainsKey("Subscription") || !providerData.ContainsKey("InvoiceDate"))
            {
                return null;
            }

            Subscription subscription = (Subscription)providerData["Subscription"];
            DateTime invoiceDate = (DateTime)providerData["InvoiceDate"];
            // A subscription without a DomainName attribute gets an empty name.
            string domainName = subscription.CustomAttributes.ContainsKey("DomainName")
                ? DomainHelper.DecodeDomainName(subscription.CustomAttributes["DomainName"])
                : string.Empty;

            return new Dictionary<string, object>
            {
                { "domainInfo", new object[] { new { DomainName = domainName, InvoiceDate = invoiceDate, RenewalDate = subscription.NextRenewalDate } } }
            };
        }
    }
}
