/*
 * Builds and totals credit notes for invoices. CreateCreditedInvoiceFromInvoice loads an invoice
 * and copies its header, custom attributes, lines and line taxes into a new CreditedInvoice with
 * zero credit on each line. CalculateCreditedInvoiceTotals then walks the lines, looks up taxes
 * from item settings only for lines with no tax list, and writes subtotal, tax and credited-tax
 * sums back onto the invoice it was given. CreditInvoicesFully chains the two for each invoice,
 * credits every line in full, saves the result through the API and marks the source invoice as
 * credited. Every tax amount is rounded per line and per tax to two decimals, with midpoints
 * rounded away from zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Selmevik.Billing.Core.Sdk.BusinessObjects;
using Selmevik.Billing.Core.Sdk.Exceptions;
using Selmevik.Billing.Core.Sdk.Plugins;

namespace Selmevik.Billing.Core.Sdk.BusinessLogic
{
    /// <summary>
    /// Class that contains methods for CreditedInvoice
    /// </summary>
    public class CreditInvoiceHelper
    {
        /// <summary>
        /// Calculates CreditedInvoice(LegalNumber used to fetch correct Tax plugin) totals and line totals.
        /// </summary>
        /// <param name="invoice">CreditedInvoice object with data</param>
        /// <returns>CreditedInvoice containing calculated totals.</returns>
        public static CreditedInvoice CalculateCreditedInvoiceTotals(CreditedInvoice invoice, ISelmevikBillingApi selmevikBillingApi)
        {
            decimal subtotal = 0;
            decimal tax1Total = 0;
            decimal tax2Total = 0;

            decimal tax1CreditedSum = 0;
            decimal tax2CreditedSum = 0;

            string country, region;
            // The VAT location comes from the customer when one is set, otherwise from the
            // account. It is resolved once and reused for every tax lookup on every line.
            Guid vatCountryId = invoice.Invoice.CustomerId != Guid.Empty ? invoice.Invoice.CustomerId : invoice.Invoice.AccountId;
            AccountsHelper.GetCountry(vatCountryId, out country, out region);

            //calculate line totals and first tax part
            foreach (CreditedInvoiceLine line in invoice.InvoiceLines)
            {
                decimal lineTax1Total = 0;
                decimal lineTax2Total = 0;
                decimal creditedTax1 = 0;
                decimal creditedTax2 = 0;
                List<decimal> cumulativeTaxes = new List<decimal>();

                // This is the net amount still open on the line after the per-unit discount, the
                // credit and any earlier credited amount. For example, quantity 2, price 100,
                // discount 10 and credit 0 give 180. The value can go below zero when credits
                // exceed the net.
                decimal lineAmount = line.Quantity * (line.Price - line.Discount) - line.Credit - line.CreditedAmount;

                // Taxes are looked up from the item only when the list is null. An empty list,
                // which CreateCreditedInvoiceFromInvoice produces for a line without taxes, is
                // kept and yields no tax.
                if (line.Taxes == null)
                {
                    var item = ItemHelper.GetItem(line.ItemId);
                    line.Taxes = new List<CreditedInvoiceLineTax>();

                    // Tax1 and Tax2 are each resolved when not null or empty. A non-cumulative
                    // rule becomes an amount-only tax, and a cumulative one becomes a tax that
                    // compounds on earlier taxes.
                    foreach (string tax in new string[] {item.Tax1, item.Tax2 })
                    {
                        if (!String.IsNullOrEmpty(tax))
                        {
                            TaxRuleResult taxResult = TaxHelper.GetTaxResult(tax, invoice.AccountId, invoice.Invoice.CustomerId, item.Id, country, region, invoice.Invoice.CustomerLegalNumber, selmevikBillingApi);
                            var newTax = new CreditedInvoiceLineTax()
                            {
                                Name = taxResult.Description,
                                Percent = taxResult.Percentage,
                                ApplyToAmountOnly = !taxResult.IsCumulative,
                            };
                            line.Taxes.Add(newTax);
                        }
                    }
                }

                // Amount-only taxes are computed at once, while cumulative percentages are only
                // collected here. The cumulative ones are therefore applied after all amount-only
                // taxes of the line, wherever they sit in the list.
                foreach (var tax in line.Taxes)
                {
                    if (tax.ApplyToAmountOnly)
                    {
                        // Tax1Name and Tax2Name end up holding the name of the last matching tax
                        // seen across all lines.
                        invoice.Tax1Name = tax.Name;
                        invoice.Tax1Total = tax.Percent;

                        // For example, 25% on a net of 180 gives 45.00.
                        var amount = Math.Round(lineAmount * tax.Percent / 100, 2, MidpointRounding.AwayFromZero);
                        lineTax1Total += amount;

                        // If something is credited
                        creditedTax1 += Math.Round(line.Credit * tax.Percent / 100, 2, MidpointRounding.AwayFromZero);
                    }
                    else
                    {
                        invoice.Tax2Name = tax.Name;
                        invoice.Tax2Total = tax.Percent;

                        cumulativeTaxes.Add(tax.Percent);
                    }
                }

                // Each cumulative tax is charged on the net plus all amount-only tax and every
                // cumulative tax computed before it. With a net of 180, 45.00 amount-only tax and
                // cumulative rates of 10% then 5%, the first adds 22.50 and the second adds (180 +
                // 45 + 22.50) * 5% = 12.375, rounded to 12.38. Credited tax compounds the same way
                // on the line's credit.
                foreach (decimal cumulativeTax in cumulativeTaxes)
                {
                    lineTax2Total += Math.Round((lineAmount + lineTax1Total + lineTax2Total) * cumulativeTax / 100, 2, MidpointRounding.AwayFromZero);

                    creditedTax2 += Math.Round((line.Credit + creditedTax1 + creditedTax2) * cumulativeTax / 100, 2, MidpointRounding.AwayFromZero);
                }

                // The line sums are added to the invoice totals once per line.
                tax1Total += lineTax1Total;
                tax2Total += lineTax2Total;

                subtotal += lineAmount;

                tax1CreditedSum += creditedTax1;
                tax2CreditedSum += creditedTax2;

            }

            // The running sums replace any values the invoice held, including the percentages
            // written in the tax loop. Total is the subtotal plus both tax sums.
            invoice.Tax1Total = tax1Total;
            invoice.Tax2Total = tax2Total;
            invoice.Subtotal = subtotal;
            invoice.Total = subtotal + tax1Total + tax2Total;

            // Credited tax is kept apart from Tax1Total and Tax2Total, which cover only the open
            // amount. A fully credited line with no earlier credited amount therefore adds nothing
            // to those totals and its full tax to these sums.
            invoice.Tax1CreditedSum = tax1CreditedSum;
            invoice.Tax2CreditedSum = tax2CreditedSum;

            // The result is a new instance initialized only from the input's DataObject, Id and
            // Invoice. The input object itself also keeps the computed fields.
            CreditedInvoice returnObject = new CreditedInvoice()
            {
                DataObject = invoice.DataObject,
                Id = invoice.Id,
                Invoice = invoice.Invoice
            };

            return returnObject;
        }

        /// <summary>
        /// Create CreditedInvoice from Invoice
        /// </summary>
        /// <param name="invoiceId"></param>
        /// <returns></returns>
        public static CreditedInvoice CreateCreditedInvoiceFromInvoice(Guid invoiceId)
        {
            Invoice invoice = InvoiceHelper.GetById(invoiceId);

            // Both AccountId and CreatedByAccountId take the invoice's AccountId. The invoice's
            // totals are copied as a starting point until they are recalculated.
            Guid customerId = invoice.AccountId;
            CreditedInvoice creditedInvoice = new CreditedInvoice()
            {
                AccountId = customerId,
                CreatedByAccountId = customerId,
                CreatedTime = DateTime.Now,
                LastChangeTime = DateTime.Now,
                Currency = invoice.Currency,
                Invoice = invoice,
                Description = string.Empty,
                InvoiceDate = DateTime.Today,
                Notes = string.Empty,
                Number = string.Empty,
                ReferenceNumber = string.Empty,
                RenderedContent = String.Empty,
                Total = invoice.Total,
                Subtotal = invoice.Subtotal,
                Tax1Name = invoice.Tax1Name,
                Tax1Total = invoice.Tax1Total,
                Tax2Name = invoice.Tax2Name,
                Tax2Total = invoice.Tax2Total,
                Status = CreditedInvoiceStatus.New,
                SendStatus = CreditedInvoiceSendStatus.UnSent,
                CustomAttributes = new List<CreditedInvoiceCustomAttribute>(),
                InvoiceLines = new List<CreditedInvoiceLine>()
            };

            invoice.CustomAttributes.ForEach(attr =>
            {
                creditedInvoice.CustomAttributes.Add(new CreditedInvoiceCustomAttribute()
                {
                    ItemNo = attr.ItemNo,
                    Name = attr.Name,
                    Value = attr.Value
                });
            });

            invoice.InvoiceLines.ForEach(line =>
            {
                // Each line starts with Credit 0, so it credits nothing until a caller sets
                // Credit. CreditedAmount is left at its default.
                CreditedInvoiceLine invoiceLine = new CreditedInvoiceLine()
                {
                    ItemId = line.ItemId,
                    ItemName = line.ItemName,
                    ItemNo = line.ItemNo,
                    ItemNumber = line.ItemNumber,
                    Description = line.Description,
                    Recurring = line.Recurring,
                    RenewalPeriod = line.RenewalPeriod,
                    RenewalPeriodUnit = line.RenewalPeriodUnit,
                    Taxes = new List<CreditedInvoiceLineTax>(),
                    CustomAttributes = new List<CreditedInvoiceLineCustomAttribute>(),
                    Price = line.Price,
                    Credit = 0,
                    Quantity = line.Quantity,
                    Discount = line.Discount
                };
                line.CustomAttributes.ForEach(attr =>
                {
                    invoiceLine.CustomAttributes.Add(new CreditedInvoiceLineCustomAttribute()
                    {
                        ItemNo = attr.ItemNo,
                        Name = attr.Name,
                        Value = attr.Value
                    });
                });
                // Taxes are copied into a non-null list, so CalculateCreditedInvoiceTotals uses
                // these rates rather than looking up the item's current ones.
                line.Taxes.ForEach(tax =>
                {
                    invoiceLine.Taxes.Add(new CreditedInvoiceLineTax()
                    {
                        Name = tax.Name,
                        Percent = tax.Percent,
                        ApplyToAmountOnly = tax.ApplyToAmountOnly
                    });
                });

                creditedInvoice.InvoiceLines.Add(invoiceLine);
            });

            return creditedInvoice;
        }

        /// <summary>
        /// Creates full credited invoice for given invoices
        /// </summary>
        /// <param name="invoices">List of invoices to credit</param>
        /// <returns>List of the created CreditedInvoice objects</returns>
        public static List<CreditedInvoice> CreditInvoicesFully(List<Invoice> invoices, ISelmevikBillingApi selmevikBillingApi)
        {
            List<CreditedInvoice> credInvoices = new List<CreditedInvoice>();
            foreach (Invoice invoice in invoices)
            {
                // The credit is built from a fresh load of the invoice by Id, while the status
                // change and update below go to the object passed in.
                var creditedInvoice = CreateCreditedInvoiceFromInvoice(invoice.Id);
                creditedInvoice.InvoiceLines.ForEach(invoiceLine =>
                {
                    // Crediting the whole net makes lineAmount zero apart from any CreditedAmount,
                    // which moves the line's tax into the credited sums.
                    invoiceLine.Credit = invoiceLine.Quantity * (invoiceLine.Price - invoiceLine.Discount);
                });

                creditedInvoice = CalculateCreditedInvoiceTotals(creditedInvoice, selmevikBillingApi);
                // The status is set only in memory here and is persisted by UpdateInvoice after
                // the credit note is created. An exception from CreateCreditedInvoice therefore
                // leaves this invoice unchanged, while earlier invoices in the list stay
                // processed.
                invoice.Status = InvoiceStatus.Credited;
                creditedInvoice = selmevikBillingApi.CreateCreditedInvoice(creditedInvoice, false);

                credInvoices.Add(creditedInvoice);
                selmevikBillingApi.UpdateInvoice(invoice);
            }

            return credInvoices;
        }
    }
}
