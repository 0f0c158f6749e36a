using System;
using System.Collections.Generic;
using System.Linq;
using Moq;
using Selmevik.Billing.Core.DataLayer.Entities;
using Selmevik.Billing.Core.Sdk;
using Selmevik.Billing.Core.Sdk.BusinessLogic;
using Selmevik.Billing.Core.Sdk.BusinessObjects;
using Selmevik.Billing.Core.Sdk.Plugins;
using Xunit;
using Stored = Selmevik.Billing.Core.Sdk.SelmevikAccountApi;
using StandIn = Selmevik.Stubs.AccountService.AccountServiceHost;
using Selmevik.Tests.DataLayer;

namespace Selmevik.Tests.Sdk
{
    /// <summary>
    /// Usage logs stored from entries (duplicates and unknown counters dropped), listed, and
    /// priced into a usage report by counter range with the item's tax plug-in.
    /// </summary>
    public class UsageTests
    {
        /// <summary>
        /// A tax rule as a deployment plugs it in: 24 % VAT on the amount only.
        /// </summary>
        public class VatPlugin : ITaxPlugin
        {
            public string Name { get; set; }

            public ISelmevikBillingApi SelmevikBillingApi { get; set; }

            /// <summary>
            /// Passes no country tag on to the fuller overload.
            /// </summary>
            public TaxRuleResult GetTax(Guid resellerId, Guid customerId, Guid itemId, string countryCode, string legalNumber)
            {
                return GetTax(resellerId, customerId, itemId, countryCode, null, legalNumber);
            }

            public TaxRuleResult GetTax(Guid resellerId, Guid customerId, Guid itemId, string countryCode, string countryTag, string legalNumber)
            {
                // The rate is 24 %, not cumulative; the description carries the country code and
                // tag it was given.
                return new TaxRuleResult { Description = "VAT " + countryCode + "/" + countryTag, Percentage = 24m, IsCumulative = false };
            }
        }

        [Fact]
        public void LogsAreStoredOnceAndPricedByTheRangeOfThePeriodTotal()
        {
            var accounts = TestSupport.Start();
            string unique = Guid.NewGuid().ToString("N");
            // The language id is new and only matters for the item name translation saved below.
            Guid language = Guid.NewGuid();
            var address = new Stored.AccountAddress { Id = Guid.NewGuid(), Country = new Stored.Country { Code = "FI" } };
            // Setting the master account as parent matches the reseller on the range prices, and
            // the main address gives the country code for the tax.
            var customer = new Stored.Account { Id = Guid.NewGuid(), Name = "user-" + unique, DefaultLanguageId = language, MainAddressId = address.Id, ParentAccountId = StandIn.MasterAccountId };
            accounts.Add(address);
            accounts.Add(customer);

            // A unique code keeps this currency separate from rows of other runs.
            var currency = new CurrencyData(unique, "¤") { Name = "Test", IsActive = true };
            // Tax1 holds the plug-in name, which the plug-in row saved below is registered under.
            var item = new ItemData { ArticleNumber = unique, Tax1 = "vat-" + unique };
            // A unit value of 100 means range prices apply per 100 counter units.
            var counter = new CounterTypeData { CounterId = "disk", Item = item, UnitValue = 100m, Ranges = new List<CounterRangeData>() };
            // The two ranges meet with no overlap: 0 to 100 and 101 to 1000.
            var small = new CounterRangeData { CounterType = counter, LowerMargin = 0, UpperMargin = 100, Prices = new List<CounterRangePriceData>() };
            var large = new CounterRangeData { CounterType = counter, LowerMargin = 101, UpperMargin = 1000, Prices = new List<CounterRangePriceData>() };
            // The customer's details make this currency their default, so the report uses these
            // prices.
            Database.Save(currency, new PluginData(item.Tax1, typeof(VatPlugin).AssemblyQualifiedName, true), item, counter, small, large,
                new CounterRangePriceData { CounterRange = small, Currency = currency, Reseller = StandIn.MasterAccountId, Value = 10m },
                new CounterRangePriceData { CounterRange = large, Currency = currency, Reseller = StandIn.MasterAccountId, Value = 5m },
                new AccountDetailsData(customer.Id, false, false, 0, 0) { DefaultCurrency = currency });
            // This gives the item the name "Disk" in the customer's language.
            Database.Save(new InternationalData { EntityFieldName = "Item.Name", ExternalId = item.Id, Language = language, Value = "Disk" });

            // The period is March 2003, and both disk entries fall inside it.
            DateTime start = new DateTime(2003, 3, 1), end = new DateTime(2003, 3, 31);
            // Each entry spans one day and names the customer by account name, not by id.
            Func<string, DateTime, decimal, UsageLogEntry> entry = (counterId, day, value) => new UsageLogEntry
            {
                AccountId = customer.Name, ArticleNumber = unique, CounterId = counterId, StartTime = day, EndTime = day.AddDays(1), CounterValue = value
            };
            TestSupport.InSdkContext(() =>
            {
                // The "cpu" counter is not one of the item's: that entry is skipped.
                var entries = new List<UsageLogEntry> { entry("disk", start, 100m), entry("disk", start.AddDays(7), 150m), entry("cpu", start, 1m) };
                // Two disk entries are stored, and the cpu entry is dropped.
                Assert.Equal(2, UsageLogHelper.AddUsageLogs(entries).Count);
                // Submitted again: the stored logs match, nothing is added.
                Assert.Empty(UsageLogHelper.AddUsageLogs(entries));
            });

            // Listed and reported in a call of its own, as the billing service does.
            TestSupport.InSdkContext(() =>
            {
                // The counter is found by its id and the item's article number.
                Assert.Equal(counter.Id, CounterTypeHelper.GetByCounterIdAndArticleNumber("disk", unique, language).Id);
                Assert.Contains(customer.Id, UsageLogHelper.ListCustomersWithLogsByTime(start, end));
                IList<UsageLog> logs = UsageLogHelper.ListByCustomerAndTime(AccountsHelper.GetAccount(customer.Id), start, end);
                // The order of the logs is not fixed, so values are sorted before comparing.
                Assert.Equal(new[] { 100m, 150m }, logs.Select(log => log.CounterValue).OrderBy(value => value));
                // Each log's item shows the translated name.
                Assert.Equal(new[] { "Disk", "Disk" }, logs.Select(log => log.CounterType.Item.Name));

                // 250 units fall in the 101-1000 range: 5 per 100 units gives 12.50, and 24 % VAT 3.00.
                UsageReport report = UsageReportHelper.GetUsageReport(customer.Id, start, end, new Mock<ISelmevikBillingApi>().Object);
                ItemUsage usage = report.ItemUsages.Single();
                Assert.Equal("Disk", usage.Item.Name);
                // The 100 and 150 are summed to 250 before a range is chosen. Priced alone, 100
                // would fall in the 10-per-100 range.
                Assert.Equal(250m, usage.CounterUsages.Single().CounterValue);
                // The tax name comes from the plug-in with country FI and tag EU.
                Assert.Equal("VAT FI/EU", usage.Tax1Name);
                // 250 / 100 × 5 gives 12.5, 24 % of that is 3, and the total is 15.5.
                Assert.Equal(new[] { 12.5m, 3m, 15.5m }, new[] { report.Subtotal, report.Taxes, report.Total });
            });
        }
    }
}
