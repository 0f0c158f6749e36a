using System;
using System.Collections.Generic;
using System.Linq;
using Moq;
using Selmevik.Billing.Core.Sdk;
using Selmevik.Billing.Core.Sdk.BusinessLogic;
using Selmevik.Billing.Core.Sdk.BusinessObjects;
using Selmevik.Billing.Core.Sdk.Configuration;
using Xunit;
using static Selmevik.Tests.Sdk.TaxTests;
using Order = Selmevik.Billing.Core.Sdk.BusinessObjects.Order;

namespace Selmevik.Tests.Sdk
{
    /// <summary>
    /// S3: OrderHelper computes an order's totals and taxes, checks an order, decides whether an
    /// extra service follows the main subscription, and reads orders.
    /// </summary>
    public class OrderTests
    {
        private readonly string unique = Guid.NewGuid().ToString("N");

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

            Order result = OrderHelper.CalculateTotalAmounts(null, order);

            Assert.Equal(130m, result.Subtotal);
            Assert.Equal(10m, result.DiscountTotal);
            Assert.Equal(13m, result.Tax1Total);
            Assert.Equal(7.16m, result.Tax2Total);
            Assert.Equal(150.16m, result.Total);
            Assert.Equal(10m, result.Tax1Rate);
            Assert.Equal(5m, result.Tax2Rate);
            Assert.Equal(new[] { 115.5m, 17.33m }, order.OrderLines.Select(l => l.Total));
        }
    }
}
