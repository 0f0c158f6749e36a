/*
 * Stores a mail template for a new customer under the customer's default language and fills it in
 * an Sdk context. The data comes from five template data providers, each fed the same input
 * dictionary, and the test compares the result with the exact expected text. It also shows that
 * looking the template up in another language gives null. Finally, it checks the available-domains
 * validator on a filled list, an empty list and a list of plain names.
 */
using System;
using System.Collections.Generic;
using Selmevik.Billing.Core.DataLayer.Entities;
using Selmevik.Billing.Core.Sdk.BusinessObjects;
using Selmevik.Billing.Core.Sdk.Plugins;
using Selmevik.Billing.Core.Sdk.Templating;
using Xunit;
using Selmevik.Tests.DataLayer;

namespace Selmevik.Tests.Sdk
{
    /// <summary>
    /// A $attr$ template of the template table filled with what the data providers give, and
    /// the validator of available-domain data.
    /// </summary>
    public class TemplatingTests
    {
        [Fact]
        public void TemplateIsFilledFromTheDataProviders()
        {
            // The suffix keeps the template name and customer name unique, so the lookup finds
            // only this run's template.
            string unique = Guid.NewGuid().ToString("N");
            // NewCustomer gives the customer a billing address in Helsinki, which the City
            // expression prints.
            var customer = TestSupport.NewCustomer("template-" + unique);
            // Invoice numbers and failed domains are joined with ", ". Each failed domain prints
            // its index and name.
            string content = "Dear $Customer.Name$ of $Customer.BillingAddress.City$: $Invoices:{invoice|$invoice.Number$}; separator=\", \"$ end $TerminationDate$."
                + " Failed: $DomainNames:{d|$d.Index$ $d.DomainName$}; separator=\", \"$. Renew $domainInfo:{r|$r.DomainName$}$.";
            Database.Save(new TemplateData("Letter-" + unique, content, "Mail", "Termination letter", customer.DefaultLanguageId, customer.Id));

            // A null name leaves the DomainName attribute unset, giving a subscription without a
            // domain.
            Subscription Domain(string name)
            {
                var subscription = new Subscription();
                if (name != null)
                {
                    subscription.CustomAttributes["DomainName"] = name;
                }
                return subscription;
            }

            // These are the inputs the providers read, keyed by name.
            var providerData = new Dictionary<string, object>
            {
                { "CustomerId", customer.Id },
                { "Invoices", new List<Invoice> { new Invoice { Number = "I-1" }, new Invoice { Number = "I-2" } } },
                { "TerminationDate", new DateTime(2024, 3, 31, 15, 0, 0) },
                { "Subscriptions", new List<Subscription> { Domain("xn--bcher-kva.example"), Domain(null), Domain("plain.example") } },
                { "Subscription", Domain("xn--bcher-kva.example") },
                { "InvoiceDate", DateTime.Today }
            };
            var providers = new List<ITemplateDataProvider>
            {
                new CustomerDataProvider(), new InvoicesDataProvider(), new TerminationDateDataProvider(), new FailedDomainsDataProvider(), new DomainRenewalDataProvider()
            };

            TestSupport.InSdkContext(() =>
            {
                Template template = TemplatingUtils.GetTemplate(customer.Id, customer.DefaultLanguageId, "Letter-" + unique);
                // The template is found only by the customer, language and name it was saved
                // under.
                Assert.Null(TemplatingUtils.GetTemplate(customer.Id, Guid.NewGuid(), "Letter-" + unique));

                string text = TemplatingUtils.FillTemplate(template, TemplatingUtils.GetTemplateData(providers, providerData));

                // The expected text shows the date printed without its time. The domain without a
                // name is left out, but the next one keeps index 3. The xn-- name appears in its
                // Unicode form.
                Assert.Equal("Dear template-" + unique + " of Helsinki: I-1, I-2 end 2024-03-31. Failed: 1. bücher.example, 3. plain.example. Renew bücher.example.", text);
            });

            var validator = new AvailableDomainsTemplateDataValidator();
            // One domain status passes, while an empty list fails.
            Assert.True(validator.Validate(new Dictionary<string, object> { { "Domains", new List<DomainStatus> { new DomainStatus { DomainName = "free.example" } } } }));
            Assert.False(validator.Validate(new Dictionary<string, object> { { "Domains", new List<DomainStatus>() } }));
            // Domains given as plain names instead of statuses do not pass.
            Assert.False(validator.Validate(new Dictionary<string, object> { { "Domains", new[] { "free.example" } } }));
        }
    }
}
