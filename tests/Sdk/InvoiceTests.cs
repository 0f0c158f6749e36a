/*
 * Builds invoices through InvoiceHelper for a test customer and an item whose two tax names point
 * at the plugin classes defined here, then checks amounts, look-ups and status changes. The
 * constructor saves a currency, the two plugin records and a recurring item priced at 100. It also
 * sets up the API mock so that InvoiceHelper can read the item and the currency through it. Tax 1
 * is a flat 25 % and tax 2 is a cumulative 10 % taken on the amount plus tax 1, which gives the
 * totals checked below. A random suffix per run keeps the rows and the reminder type apart from
 * other data.
 */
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
using Selmevik.Tests.DataLayer;

namespace Selmevik.Tests.Sdk
{
    /// <summary>
    /// A tax rule as a deployment plugs it in: 25 % of the amount, named after the country.
    /// </summary>
    public class TestVatPlugin : ITaxPlugin
    {
        public string Name { get; set; }

        public ISelmevikBillingApi SelmevikBillingApi { get; set; }

        /// <summary>
        /// Passes null as the country tag to the six-argument overload, so a subclass that
        /// overrides that overload changes both.
        /// </summary>
        public TaxRuleResult GetTax(Guid resellerId, Guid customerId, Guid itemId, string countryCode, string legalNumber)
        {
            return GetTax(resellerId, customerId, itemId, countryCode, null, legalNumber);
        }

        public virtual TaxRuleResult GetTax(Guid resellerId, Guid customerId, Guid itemId, string countryCode, string countryTag, string legalNumber)
        {
            // The description carries the country code, which is how the tests see the customer's
            // country in Tax1Name.
            return new TaxRuleResult { Description = "VAT " + countryCode, Percentage = 25m };
        }
    }

    /// <summary>
    /// A cumulative tax rule: 10 % of the amount with the taxes before it.
    /// </summary>
    public class TestCumulativeTaxPlugin : TestVatPlugin
    {
        /// <summary>
        /// Marked cumulative, so its 10 % is taken on the amount plus the taxes before it: 100 with
        /// 25 VAT gives 12.5.
        /// </summary>
        public override TaxRuleResult GetTax(Guid resellerId, Guid customerId, Guid itemId, string countryCode, string countryTag, string legalNumber)
        {
            return new TaxRuleResult { Description = "Cumulative", Percentage = 10m, IsCumulative = true };
        }
    }

    /// <summary>
    /// Invoices made for a subscription and from a usage report, taxed through the item's tax
    /// rule plug-ins; the look-ups, reminders, unpaid invoices and the status change.
    /// </summary>
    public class InvoiceTests
    {
        /// <summary>
        /// Random for each test; used in the currency code, plugin names, article number and
        /// reference number.
        /// </summary>
        private readonly string unique = Guid.NewGuid().ToString("N");
        private readonly Stored.Account customer;
        private readonly CurrencyData currency;
        private readonly ItemData item;
        private readonly Mock<ISelmevikBillingApi> api = new Mock<ISelmevikBillingApi>();

        public InvoiceTests()
        {
            customer = TestSupport.NewCustomer("invoice-" + unique);
            currency = new CurrencyData(unique, "¤") { Name = "Test", IsActive = true };
            // Each plugin record holds the class's assembly-qualified name, and the item refers to
            // the records by name as Tax1 and Tax2.
            var vat = new PluginData("vat-" + unique, typeof(TestVatPlugin).AssemblyQualifiedName, true);
            var cumulative = new PluginData("cumulative-" + unique, typeof(TestCumulativeTaxPlugin).AssemblyQualifiedName, true);
            item = new ItemData("Disk", "Hosting") { ArticleNumber = "A-" + unique, Recurring = true, RenewalPeriod = 1, RenewalPeriodUnit = "Month", Tax1 = vat.Name, Tax2 = cumulative.Name };
            // One price of 100 in the test currency. The Item back-reference links the price row
            // to the item when the item is saved.
            item.Prices = new List<ItemPriceData> { new ItemPriceData { Item = item, Currency = currency, Value = 100m } };
            Database.Save(currency, vat, cumulative, item);
            // A name text for the item in the customer's default language.
            Database.Save(new InternationalData { EntityFieldName = "Item.Name", ExternalId = item.Id, Language = customer.DefaultLanguageId, Value = "Disk" });
            // The lambda reads the item from the database on each call, so the mock returns the
            // saved item with its prices.
            api.Setup(a => a.GetItem(item.Id)).Returns(() => ItemHelper.GetItem(item.Id));
            api.Setup(a => a.GetCurrencyByCode(currency.Code)).Returns(new Currency { DataObject = currency });
        }

        [Fact]
        public void SubscriptionInvoiceIsTaxedFoundRemindedAndClosed()
        {
            TestSupport.InSdkContext(() =>
            {
                var subscription = new Subscription
                {
                    AccountId = customer.ParentAccountId, CustomerId = customer.Id, ItemId = item.Id, Currency = currency.Code, Quantity = 2m,
                    StartDate = DateTime.Today, NextRenewalDate = DateTime.Today.AddMonths(1), RenewalPeriod = 1, RenewalPeriodUnit = "Month"
                };
                subscription.CustomAttributes["DomainName"] = "a.example";
                // Builds the invoice in memory; it is not saved until further down.
                Invoice invoice = InvoiceHelper.CreateInvoice(subscription, 0m, api.Object);

                // Two units of 100: 25 % VAT, then 10 % of 125 per unit.
                Assert.Equal(new[] { 200m, 50m, 25m, 275m }, new[] { invoice.Subtotal, invoice.Tax1Total, invoice.Tax2Total, invoice.Total });
                // The customer's country code, FI, reaches the VAT plugin, which puts it in the
                // tax name.
                Assert.Equal("VAT FI", invoice.Tax1Name);
                Assert.Equal(customer.ParentAccountId, invoice.AccountId);
                // The subscription's custom attribute is copied onto its single invoice line.
                Assert.Equal("a.example", invoice.InvoiceLines.Single().CustomAttributes.Single().Value);

                // Stored as the billing service sends it, here 20 days overdue.
                invoice.ReferenceNumber = "ref-" + unique;
                invoice.Status = InvoiceStatus.Sent;
                invoice.DueDate = DateTime.Today.AddDays(-20);
                InvoiceData data = invoice.DataObject;
                // Saves the data object with the reference, status and due date set just above, so
                // the look-ups below can find it.
                Database.Save(data);

                Assert.Equal(275m, InvoiceHelper.GetById(data.Id).Total);
                // The reference number is matched without regard to case, so an upper-cased search
                // still finds the invoice.
                Assert.Equal(data.Id, InvoiceHelper.GetInvoiceByNo(invoice.ReferenceNumber.ToUpperInvariant()).Id);
                Assert.Equal(data.Id, InvoiceHelper.GetInvoicesByCustomer(customer.Id, new[] { InvoiceStatus.Sent }, null).Single().Id);
                // The due date is 20 days past: a 10-day limit includes the invoice and a 30-day
                // limit does not.
                Assert.Equal(data.Id, InvoiceHelper.GetInvoicesWithDueDatePassed(customer.Id, 10, null, null).Single().Id);
                Assert.Empty(InvoiceHelper.GetInvoicesWithDueDatePassed(customer.Id, 30, null, null));

                string reminder = "Reminder-" + unique;
                // Reminder type names are random, so only this test's notifications affect this
                // query.
                Func<IEnumerable<Invoice>> forReminder = () => InvoiceHelper.GetInvoicesForReminder(10, new[] { reminder }, new[] { InvoiceStatus.Sent }, null);
                Assert.Contains(forReminder(), i => i.Id == data.Id);
                // After a notice of this type dated 7 days ago, the 10-day query leaves the
                // invoice out, while ListForReminder with 5 days still lists it.
                Database.Save(new InvoiceNotificationData { Invoice = data, Type = reminder, TimeStamp = DateTime.Today.AddDays(-7) });
                Assert.DoesNotContain(forReminder(), i => i.Id == data.Id);
                Assert.Contains(InvoiceHelper.ListForReminder(5, reminder, null, new[] { InvoiceStatus.Sent }, null), i => i.Id == data.Id);

                Assert.Equal(data.Id, InvoiceHelper.ListUnpaidInvoices(customer.Id, DateTime.Today).Single().Id);
                // Once the invoice is closed it no longer counts as unpaid.
                InvoiceHelper.UpdateInvoiceStatus(data.Id, InvoiceStatus.Closed);
                Assert.Equal(InvoiceStatus.Closed, InvoiceHelper.GetById(data.Id).Status);
                Assert.Empty(InvoiceHelper.ListUnpaidInvoices(customer.Id, DateTime.Today));
                // An unknown invoice id is rejected with an ArgumentException.
                Assert.Throws<ArgumentException>(() => InvoiceHelper.UpdateInvoiceStatus(Guid.NewGuid(), InvoiceStatus.Closed));
            });
        }

        [Fact]
        public void PostpaidInvoiceHasALinePerItemUsage()
        {
            TestSupport.InSdkContext(() =>
            {
                // One price range from 0 to 100 at 2 per unit for this currency and reseller; the
                // usage of 20 at a price of 40 falls inside it.
                var range = new CounterRange { LowerMargin = 0m, UpperMargin = 100m, Prices = new List<CounterRangePrice> { new CounterRangePrice { CurrencyId = currency.Id, ResellerId = customer.ParentAccountId, Value = 2m } } };
                var counter = new CounterType { CounterId = "disk", Name = "Disk", UnitName = "GB", UnitValue = 1m, Ranges = new List<CounterRange> { range } };
                var report = new UsageReport
                {
                    AccountId = customer.Id, Currency = new Currency { DataObject = currency }, StartTime = DateTime.Today.AddMonths(-1), EndTime = DateTime.Today,
                    ItemUsages = new List<ItemUsage> { new ItemUsage { Item = ItemHelper.GetItem(item.Id), Subtotal = 40m, CounterUsages = new List<CounterUsage> { new CounterUsage { CounterType = counter, CounterValue = 20m, Price = 40m } } } }
                };

                // Makes one line per item usage, priced from its subtotal of 40. Tax 1 is 10, and
                // tax 2 is 10 % of 50, which is 5, for a total of 55.
                Invoice invoice = InvoiceHelper.CreatePostpaidInvoice(report, api.Object);

                Assert.Equal(InvoiceType.Postpaid, invoice.Type);
                // The report's period is kept as two invoice custom attributes, in this order.
                Assert.Equal(new[] { "StartTime", "EndTime" }, invoice.CustomAttributes.Select(a => a.Name));
                Assert.Equal(2m, invoice.InvoiceLines.Single().Usages.Single().RangePrice);
                Assert.Equal(new[] { 40m, 10m, 5m, 55m }, new[] { invoice.Subtotal, invoice.Tax1Total, invoice.Tax2Total, invoice.Total });
                // A report without item usages produces no invoice, so the call returns null.
                Assert.Null(InvoiceHelper.CreatePostpaidInvoice(new UsageReport { ItemUsages = new List<ItemUsage>() }, api.Object));
            });
        }
    }
}
