/*
 * Exercises OrderHelper's totals and tax filling, order validation, alignment of extra services
 * with a main subscription, and reading orders. The totals tests use lines that already carry two
 * taxes, so no API is needed. Tax filling and alignment get their items from a mocked billing API.
 * Validation and reading use accounts and rows set up through TestSupport and the test database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Moq;
using Selmevik.Billing.Core.Sdk;
using Selmevik.Billing.Core.Sdk.BusinessLogic;
using Selmevik.Billing.Core.Sdk.BusinessObjects;
using Selmevik.Billing.Core.Sdk.Configuration;
using Selmevik.Tests.DataLayer;
using Xunit;
using static Selmevik.Tests.Sdk.TaxTests;
using Order = Selmevik.Billing.Core.Sdk.BusinessObjects.Order;
using Stored = Selmevik.Billing.Core.Sdk.SelmevikAccountApi;

namespace Selmevik.Tests.Sdk
{
    /// <summary>
    /// OrderHelper computes an order's totals and taxes, checks an order, decides whether an
    /// extra service follows the main subscription, and reads orders.
    /// </summary>
    public class OrderTests
    {
        /// <summary>
        /// The suffix keeps article numbers, order numbers and customer names apart from rows left
        /// by other runs.
        /// </summary>
        private readonly string unique = Guid.NewGuid().ToString("N");

        /// <summary>
        /// Each line gets a 10% tax on the amount only and a 5% tax that is not amount-only, which
        /// the totals treat as charged on the amount plus the first tax.
        /// </summary>
        private static OrderLine Line(decimal price, decimal discount, decimal quantity, decimal prorate)
        {
            var line = new OrderLine { Price = price, Discount = discount, Quantity = quantity, ProrateCoeficient = prorate };
            line.Taxes.Add(new OrderLineTax { Name = "VAT", Percent = 10, ApplyToAmountOnly = true });
            line.Taxes.Add(new OrderLineTax { Name = "Extra", Percent = 5, ApplyToAmountOnly = false });
            return line;
        }

        [Fact]
        public void TotalsAreTheLinesWithTheirPlainAndCumulativeTaxes()
        {
            // 100 with 10% and then 5% of 110; the prorated half of (40 - 10) twice, 15 a unit
            // with 1.50 and 0.83 (5% of 16.50). InvoiceHelper.CalculateTotals gives the same.
            var order = new Order { OrderLines = new List<OrderLine> { Line(100, 0, 1, 0), Line(40, 10, 2, 0.5m) } };

            // A null API is enough here because the taxes are already on the lines.
            Order result = OrderHelper.CalculateTotalAmounts(null, order);

            // Subtotal 130 is 100 + 0.5 × (40 − 10) × 2; the discount total 10 is 10 × 2 × 0.5.
            Assert.Equal(130m, result.Subtotal);
            Assert.Equal(10m, result.DiscountTotal);
            // Tax1 is 10% of 130. Tax2 is 5.50 on the first line plus 2 × 0.83 on the second,
            // giving 7.16, and the total is 130 + 13 + 7.16.
            Assert.Equal(13m, result.Tax1Total);
            Assert.Equal(7.16m, result.Tax2Total);
            Assert.Equal(150.16m, result.Total);
            Assert.Equal(10m, result.Tax1Rate);
            Assert.Equal(5m, result.Tax2Rate);
            // Each line's Total is one unit with its taxes: 100 + 10 + 5.5, and 15 + 1.50 + 0.83.
            Assert.Equal(new[] { 115.5m, 17.33m }, order.OrderLines.Select(l => l.Total));

            // Calculated a second time, an unprorated order keeps its discount total.
            var again = new Order { OrderLines = new List<OrderLine> { Line(40, 10, 2, 1) } };
            OrderHelper.CalculateTotalAmounts(null, again);
            // With prorate 1 the discount total is 10 × 2 = 20 on the second call too, so a
            // repeated calculation neither adds to it nor loses it.
            Assert.Equal(20m, OrderHelper.CalculateTotalAmounts(null, again).DiscountTotal);
        }

        [Fact]
        public void LineTaxesComeFromTheTaxRulesOfTheLinesItem()
        {
            // Register comes from TaxTests through the static import and gives the item its Tax1
            // and Tax2 by key.
            var item = new Item { Id = Guid.NewGuid(), Tax1 = Register<PlainTax>("vat"), Tax2 = Register<CumulativeTax>("extra") };
            var api = new Mock<ISelmevikBillingApi>();
            // The mock answers only this article number, so FillOrderTaxes must look the item up
            // by the line's ItemNumber.
            api.Setup(a => a.GetItemByArticleNumber("art-" + unique)).Returns(item);
            var line = new OrderLine { ItemNumber = "art-" + unique, Price = 100, Quantity = 1 };
            var order = new Order { CustomerCountry = "FI", CustomerLegalNumber = "FI123", OrderLines = new List<OrderLine> { line } };

            OrderHelper.FillOrderTaxes(api.Object, order);

            Assert.Equal(item.Id, line.ItemId);
            // Filled tax names join the percent, the customer country and the legal number, with
            // the amount-only flag taken from the tax kind.
            Assert.Equal(new[] { "10% FI  FI123", "5% FI  FI123" }, line.Taxes.Select(t => t.Name));
            Assert.Equal(new[] { true, false }, line.Taxes.Select(t => t.ApplyToAmountOnly));
            // With the filled 10% and 5% taxes, 100 gives 100 + 10 + 5.5, as in the first test.
            Assert.Equal(115.5m, OrderHelper.CalculateTotalAmounts(api.Object, order).Total);
        }

        [Fact]
        public void OrderIsCheckedAndLinkedToTheAccountOfItsEmail()
        {
            Stored.Account customer = TestSupport.NewCustomer("orderer-" + unique);
            string email = customer.Name + "@mail.example";
            // The user is registered under the order's email and linked to the customer, which is
            // what validation matches against.
            TestSupport.Start().AddUser(email, customer.Id);
            // The orders built here differ only in city; all share the email and company name.
            Func<string, Order> ordered = city => new Order
            {
                CustomerEmail = email, CustomerCompanyName = customer.Name, CustomerAddress = "Street 1", CustomerCity = city,
                CustomerZip = "00100", CustomerCountry = "FI", OrderType = Order.OrderTypeNormal, CustomAttributes = new List<OrderCustomAttribute>()
            };
            // An upgrade order with no attributes lacks the SubscriptionId that validation asks
            // for.
            var upgrade = new Order { CustomerId = customer.Id, OrderType = Order.OrderTypeUpgrade, CustomAttributes = new List<OrderCustomAttribute>() };

            // A processed order is refused with a null API, before any other check is needed.
            Assert.Equal("Order is already processed", Assert.ThrowsAny<Exception>(() => OrderHelper.ValidateOrder(new Order { Status = OrderStatus.ProcessedOK }, null)).Message);
            Assert.Contains("SubscriptionId", Assert.ThrowsAny<Exception>(() => OrderHelper.ValidateOrder(upgrade, null)).Message);
            Order order = ordered("Helsinki");
            // The account lookups that validation makes run inside the SDK context that
            // TestSupport provides.
            TestSupport.InSdkContext(() =>
            {
                // Another address under the same user name is someone else.
                Assert.Throws<ApplicationException>(() => OrderHelper.ValidateOrder(ordered("Espoo"), null));
                // The same address: the order is the account's. What the provisioning plug-in (the
                // deployment's) says of it after that is not this test's concern.
                Record.Exception(() => OrderHelper.ValidateOrder(order, null));
            });
            // CustomerId was set by validation even though a later step may have thrown;
            // Record.Exception swallowed that throw.
            Assert.Equal(customer.Id, order.CustomerId);
        }

        [Fact]
        public void ExtraServiceFollowsAnActiveHostingSubscriptionItOutlasts()
        {
            // Only OrderHelper reads the setting.
            SelmevikBilling.Instance.AllignServicesWithMainSubscription = true;
            // The setting is static and stays on for the rest of the process. The main
            // subscription renews in 200 days, which a yearly extra service outlasts.
            var main = new Subscription { Type = "Hosting", State = "OK", NextRenewalDate = DateTime.Now.AddDays(200) };
            var yearly = new Item { Id = Guid.NewGuid(), Category = "ExtraService", RenewalPeriod = 1, RenewalPeriodUnit = "Year" };
            var api = new Mock<ISelmevikBillingApi>();
            // The overload taking an order line resolves the item through GetItem by the line's
            // ItemId.
            api.Setup(a => a.GetItem(yearly.Id)).Returns(yearly);

            Assert.True(OrderHelper.ShouldBeAlignedWithMainSubscription(api.Object, new OrderLine { ItemId = yearly.Id }, main));
            // A monthly extra service ends before the main renewal 200 days out, so it is not
            // aligned.
            Assert.False(OrderHelper.ShouldBeAlignedWithMainSubscription(new Item { Category = "ExtraService", RenewalPeriod = 1, RenewalPeriodUnit = "Month" }, main));
            main.State = "Suspended";
            // Once the main subscription is no longer "OK" even the yearly service is not aligned.
            Assert.False(OrderHelper.ShouldBeAlignedWithMainSubscription(yearly, main));
        }

        [Fact]
        public void OrdersAreReadByIdNumberAndStatus()
        {
            Database.EnsureSchema();
            var data = new Order
            {
                Number = "O-" + unique, Status = OrderStatus.ManualReviewWanted, OrderDate = DateTime.Today, OrderType = Order.OrderTypeNormal,
                OrderLines = new List<OrderLine> { new OrderLine { ItemNumber = "art-" + unique, Price = 10, Quantity = 1 } }
            }.DataObject;
            // The business order's DataObject is saved, lines included, so the helpers read back a
            // complete row.
            Database.Save(data);

            Assert.Equal("O-" + unique, OrderHelper.GetOrderById(data.Id).Number);
            Order byNumber = OrderHelper.GetOrderByNumber("O-" + unique);
            Assert.Equal(data.Id, byNumber.Id);
            Assert.Equal("art-" + unique, Assert.Single(byNumber.OrderLines).ItemNumber);
            // ListByStatuses matches an order whose status is any one of those listed.
            Assert.Contains(data.Id, OrderHelper.ListByStatuses(new List<OrderStatus> { OrderStatus.TimedOut, OrderStatus.ManualReviewWanted }).Select(o => o.Id));
            Assert.DoesNotContain(data.Id, OrderHelper.ListByStatuses(new List<OrderStatus> { OrderStatus.ProcessedOK }).Select(o => o.Id));
            // An id with no row throws ArgumentException rather than returning null.
            Assert.Throws<ArgumentException>(() => OrderHelper.GetOrderById(Guid.NewGuid()));
        }
    }
}
