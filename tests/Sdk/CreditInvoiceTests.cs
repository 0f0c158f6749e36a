using System;
using System.Collections.Generic;
using System.Linq;
using Moq;
using Selmevik.Billing.Core.Sdk;
using Selmevik.Billing.Core.Sdk.BusinessLogic;
using Selmevik.Billing.Core.Sdk.BusinessObjects;
using Xunit;
using Selmevik.Tests.DataLayer;

namespace Selmevik.Tests.Sdk
{
    /// <summary>
    /// A credited invoice made from a stored invoice, its totals against the invoice's own
    /// (InvoiceHelper.CalculateTotals), and invoices credited in full through the billing API.
    /// </summary>
    public class CreditInvoiceTests
    {
        [Fact]
        public void CreditedTotalsMatchTheInvoiceAndFullCreditMarksItCredited()
        {
            string unique = Guid.NewGuid().ToString("N");
            var customer = TestSupport.NewCustomer("credit-" + unique);
            var api = new Mock<ISelmevikBillingApi>();
            api.Setup(a => a.CreateCreditedInvoice(It.IsAny<CreditedInvoice>(), false)).Returns((CreditedInvoice c, bool append) => c);

            TestSupport.InSdkContext(() =>
            {
                // A line with a 25 % tax and a 10 % cumulative tax, then an untaxed line.
                var taxed = new InvoiceLine { ItemNo = 1, ItemId = Guid.NewGuid(), Price = 100m, Quantity = 1m };
                taxed.Taxes.Add(new InvoiceLineTax { Name = "VAT", Percent = 25m, ApplyToAmountOnly = true });
                taxed.Taxes.Add(new InvoiceLineTax { Name = "Cumulative", Percent = 10m });
                var invoice = new Invoice
                {
                    AccountId = customer.ParentAccountId, CustomerId = customer.Id, Currency = "EUR", ReferenceNumber = "credit-" + unique,
                    Status = InvoiceStatus.Sent, InvoiceDate = DateTime.Today, DueDate = DateTime.Today,
                    InvoiceLines = { taxed, new InvoiceLine { ItemNo = 2, ItemId = Guid.NewGuid(), Price = 50m, Quantity = 1m } }
                };
                InvoiceHelper.CalculateTotals(invoice);
                Assert.Equal(new[] { 150m, 25m, 12.5m, 187.5m }, new[] { invoice.Subtotal, invoice.Tax1Total, invoice.Tax2Total, invoice.Total });
                var data = invoice.DataObject;
                Database.Save(data);

                CreditedInvoice credited = CreditInvoiceHelper.CreateCreditedInvoiceFromInvoice(data.Id);
                credited.InvoiceLines.Sort((a, b) => a.ItemNo.CompareTo(b.ItemNo));
                credited = CreditInvoiceHelper.CalculateCreditedInvoiceTotals(credited, api.Object);
                Assert.Equal(new[] { 150m, 25m, 12.5m, 187.5m }, new[] { credited.Subtotal, credited.Tax1Total, credited.Tax2Total, credited.Total });
                Assert.Equal(data.Id, credited.Invoice.Id);
                Assert.Equal(0m, credited.Tax2CreditedSum);

                // Credited in full: nothing is left to pay, the credit carries the VAT and the
                // cumulative tax on (100 + 25).
                CreditedInvoice full = CreditInvoiceHelper.CreditInvoicesFully(new List<Invoice> { InvoiceHelper.GetById(data.Id) }, api.Object).Single();
                Assert.Equal(new[] { 0m, 0m, 25m, 12.5m }, new[] { full.Subtotal, full.Total, full.Tax1CreditedSum, full.Tax2CreditedSum });
                Assert.Equal(new[] { 100m, 50m }, full.InvoiceLines.OrderBy(l => l.ItemNo).Select(l => l.Credit));
                api.Verify(a => a.UpdateInvoice(It.Is<Invoice>(i => i.Id == data.Id && i.Status == InvoiceStatus.Credited)));

                // The customer's country decides the taxes: an invoice of an unknown customer is refused.
                credited.Invoice.CustomerId = Guid.NewGuid();
                Assert.Throws<ApplicationException>(() => CreditInvoiceHelper.CalculateCreditedInvoiceTotals(credited, api.Object));
            });
        }
    }
}
