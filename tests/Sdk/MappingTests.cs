/*
 * Maps Order, Invoice and Subscription business objects to their entity graphs through DataObject
 * and back again, with no database involved. Each test reads DataObject and checks that every
 * child entity points back to its own parent. It then gives the entity an Id and builds a new
 * business object from it. Finally UpdateDataObject writes into a separate stored entity, to show
 * that its existing collections are updated in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Selmevik.Billing.Core.DataLayer.Entities;
using Selmevik.Billing.Core.Sdk.BusinessObjects;
using Xunit;

namespace Selmevik.Tests.Sdk
{
    /// <summary>Business objects to data objects (DataObject, UpdateDataObject) and back, no database.</summary>
    public class MappingTests
    {
        [Fact]
        public void Order_LinesTaxesAndAttributes_MapBothWays()
        {
            // This line's price, quantity and discount come back later through the stored line;
            // only the price is changed before the update.
            var line = new OrderLine { ItemNo = 1, Price = 10m, Quantity = 2m, Discount = 1m };
            line.Taxes.Add(new OrderLineTax { Name = "VAT", Percent = 25m, ApplyToAmountOnly = true });
            line.CustomAttributes.Add(new OrderLineCustomAttribute(1, "Domain", "a.example"));
            var order = new Order { Number = "O-1", CustomerId = Guid.NewGuid(), Status = OrderStatus.PlacementFailed, OrderLines = new List<OrderLine> { line },
                CustomAttributes = new List<OrderCustomAttribute> { new OrderCustomAttribute(0, "Ref", "r1") } };

            // The Same checks require each child entity to refer to the very parent object in the
            // graph, not to an equal copy.
            OrderData data = order.DataObject;
            OrderLineData lineData = data.OrderLines.Single();
            Assert.Same(data, lineData.Order);
            Assert.Same(lineData, lineData.Taxes.Single().OrderLine);
            Assert.Same(data, data.CustomAttributes.Single().Order);

            // The Id is set only after mapping, so each line's OrderId on the way back must be
            // read from the parent entity.
            data.Id = Guid.NewGuid();
            var back = new Order { DataObject = data };
            Assert.Equal(data.Id, back.OrderLines.Single().OrderId);
            Assert.Equal(order.CustomerId, back.CustomerId);
            Assert.Equal(OrderStatus.PlacementFailed, back.Status);
            Assert.True(back.OrderLines[0].Taxes.Single().ApplyToAmountOnly);
            Assert.Equal("a.example", back.OrderLines[0].CustomAttributes.Single().Value);
            Assert.Equal("r1", back.CustomAttributes.Single().Value);

            // An update replaces the stored lines and attributes inside the collections the entity already holds.
            var stored = new OrderData();
            // The stored entity starts with one blank line, to see whether the update reuses the
            // collection or swaps it.
            stored.OrderLines.Add(new OrderLineData());
            // The reference is taken before the update, so the Same check below proves the
            // collection instance itself was kept.
            var storedLines = stored.OrderLines;
            // The price changes on the business object only. Single below also shows that the
            // blank stored line was replaced, not kept beside the new one.
            back.OrderLines[0].Price = 12m;
            back.UpdateDataObject(stored);
            Assert.Same(storedLines, stored.OrderLines);
            Assert.Equal(12m, stored.OrderLines.Single().Price);
            Assert.Same(stored, stored.OrderLines[0].Order);
            // Order attributes are written into the stored entity as well, not only the lines.
            Assert.Equal("Ref", stored.CustomAttributes.Single().Name);
        }

        [Fact]
        public void Invoice_LinesTaxesAndAttributes_MapBothWays()
        {
            var invoice = new Invoice { Number = "I-1", Status = InvoiceStatus.Sent, Total = 30m };
            // Lines are added as 2 then 1, yet DataObject lists them as 1, 2, so the entity's
            // lines are ordered by ItemNo.
            foreach (int no in new[] { 2, 1 })
            {
                var l = new InvoiceLine { ItemNo = no, Price = 10m * no, Quantity = 1m };
                l.Taxes.Add(new InvoiceLineTax { Name = "VAT", Percent = 25m, ApplyToAmountOnly = true });
                // The value follows the item number, so after sorting index 1 is ItemNo 2 and
                // carries "P2".
                l.CustomAttributes.Add(new InvoiceLineCustomAttribute(no, "Period", "P" + no));
                invoice.InvoiceLines.Add(l);
            }
            invoice.CustomAttributes.Add(new InvoiceCustomAttribute(0, "Ref", "r1"));

            InvoiceData data = invoice.DataObject;
            Assert.Equal(new[] { 1, 2 }, data.InvoiceLines.Select(x => x.ItemNo));
            InvoiceLineTaxData tax = data.InvoiceLines[0].Taxes.Single();
            // The business tax's ApplyToAmountOnly lands on the entity as
            // ApplyToInvoiceAmountOnly.
            Assert.True(tax.ApplyToInvoiceAmountOnly);
            Assert.Same(data.InvoiceLines[0], tax.InvoiceLine);
            Assert.Same(data, data.InvoiceLines[1].Invoice);

            data.Id = Guid.NewGuid();
            var back = new Invoice { DataObject = data };
            Assert.Equal(InvoiceStatus.Sent, back.Status);
            // Index 0 on the way back is ItemNo 1, the order DataObject produced.
            Assert.Equal(data.Id, back.InvoiceLines[0].InvoiceId);
            Assert.Equal(25m, back.InvoiceLines[0].Taxes.Single().Percent);
            Assert.Equal("P2", back.InvoiceLines[1].CustomAttributes.Single().Value);
            Assert.Equal("r1", back.CustomAttributes.Single().Value);

            var stored = new InvoiceData();
            stored.InvoiceLines.Add(new InvoiceLineData());
            // The enum is stored as its int value, as the next assertion compares.
            back.Status = InvoiceStatus.Closed;
            back.UpdateDataObject(stored);
            Assert.Equal((int)InvoiceStatus.Closed, stored.Status);
            // The single blank stored line gives way to both lines, still in ItemNo order.
            Assert.Equal(new[] { 1, 2 }, stored.InvoiceLines.Select(x => x.ItemNo));
            Assert.Same(stored, stored.InvoiceLines[0].Invoice);
        }

        [Fact]
        public void Subscription_AttributesAndPrices_MapBothWays()
        {
            var subscription = new Subscription { FriendlyId = "S-1", State = "OK", Quantity = 3m };
            // Subscription attributes are a name-to-value dictionary, mapped to one attribute row
            // per name.
            subscription.CustomAttributes["Domain"] = "a.example";
            subscription.CustomAttributes["Old"] = "x";

            SubscriptionData data = subscription.DataObject;
            Assert.Same(data, data.CustomAttributes.Single(a => a.Name == "Domain").Subscription);
            // With no prices given, the price collection is empty rather than null.
            Assert.Empty(data.SubscriptionPrices);

            var currency = new CurrencyData { Id = Guid.NewGuid() };
            // Price, item and invoice are set on the entity only, to check that mapping back reads
            // them: CurrencyId comes from the attached currency's Id.
            data.SubscriptionPrices.Add(new SubscriptionPriceData { Currency = currency, Description = "Monthly", Value = 9.5m });
            data.Item = new ItemData { Id = Guid.NewGuid() };
            // With this closed invoice attached and State "OK", the subscription's Payment reads
            // "OK" below.
            data.Invoice = new InvoiceData { Status = (int)InvoiceStatus.Closed };
            var back = new Subscription { DataObject = data };
            Assert.Equal("a.example", back.CustomAttributes["Domain"]);
            Assert.Equal(currency.Id, back.SubscriptionPrices.Single().CurrencyId);
            Assert.Equal(9.5m, back.SubscriptionPrices[0].Value);
            Assert.Equal(data.Item.Id, back.ItemId);
            Assert.Equal("OK", back.Payment);

            // Kept names are updated in place, dropped names removed, new names added (rows carry ids, as when loaded).
            foreach (var a in data.CustomAttributes)
                typeof(SubscriptionCustomAttributeData).GetProperty("Id").SetValue(a, Guid.NewGuid());
            // The row reference is held so the checks below can show that the update changed this
            // same row instead of adding a new one.
            SubscriptionCustomAttributeData domain = data.CustomAttributes.Single(a => a.Name == "Domain");
            back.CustomAttributes.Remove("Old");
            back.CustomAttributes["Domain"] = "b.example";
            back.CustomAttributes["New"] = "y";
            // The update goes into the very entity the object came from, whose attribute rows now
            // carry ids.
            back.UpdateDataObject(data);
            // Names are sorted before comparing, so the row order the update leaves does not
            // matter.
            Assert.Equal(new[] { "Domain", "New" }, data.CustomAttributes.Select(a => a.Name).OrderBy(n => n));
            Assert.Same(domain, data.CustomAttributes.Single(a => a.Name == "Domain"));
            Assert.Equal("b.example", domain.Value);
        }
    }
}
