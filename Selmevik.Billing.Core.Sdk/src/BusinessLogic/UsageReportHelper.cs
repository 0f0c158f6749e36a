/*
 * Builds a usage report for one customer over a time range. Usage logs are grouped per item and
 * then per counter type, with their counter values summed, and tax rules are looked up once per
 * item. CalculateTotals then prices each counter and adds the taxes and totals. Pricing depends on
 * the summed counter value, so totals are computed only after every log has been folded in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Selmevik.Billing.Core.Sdk.SelmevikAccountApi;
using NHibernate;
using NHibernate.Linq;
using Selmevik.Billing.Core.Sdk.BusinessObjects;

namespace Selmevik.Billing.Core.Sdk.BusinessLogic
{
    public class UsageReportHelper
    {
        /// <summary>
        /// Returns null when the customer account isn't found or the log list is null. An empty log
        /// list gives a report with no item usages and zero totals.
        /// </summary>
        public static UsageReport GetUsageReport(Guid customerId, DateTime startDate, DateTime endDate, ISelmevikBillingApi selmevikBillingApi)
        {
            UsageReport result = null;
            // Caches items loaded in the customer's default language, keyed by item Id, for the
            // length of this call.
            Dictionary<Guid, Item> items = new Dictionary<Guid, Item>();

            Account customerAccount = AccountsHelper.GetAccount(customerId);
            if (customerAccount != null)
            {
                string investAddrCountry, invoiceAddrCountry;
                AccountsHelper.GetCountry(customerId, out investAddrCountry, out invoiceAddrCountry);

                AccountDetails accountDetails = AccountsHelper.GetAccountDetails(customerAccount.Id);

                IList<UsageLog> usageLogs = UsageLogHelper.ListByCustomerAndTime(customerAccount, startDate, endDate);
                if (usageLogs != null)
                {
                    result = new UsageReport() { AccountId = customerAccount.Id, Currency = accountDetails.DefaultCurrency, StartTime = startDate, EndTime = endDate, ItemUsages = new List<ItemUsage>() };
                    foreach (UsageLog log in usageLogs)
                    {
                        // find item usage for current log
                        IEnumerable<ItemUsage> existingItems = result.ItemUsages.Where(usage => usage.Item.Id == log.CounterType.Item.Id);
                        ItemUsage iu;
                        if (existingItems.Count() > 0)
                            iu = existingItems.First();
                        else
                        {
                            if (!items.ContainsKey(log.CounterType.Item.Id))
                            {
                                Item tmpItem = ItemHelper.GetItemByIdWithInternationals(log.CounterType.Item.Id, customerAccount.DefaultLanguageId);
                                items.Add(tmpItem.Id, tmpItem);
                            }

                            IList<ItemUsageTax> taxes = new List<ItemUsageTax>();
                            // Both Tax1 and Tax2 of the item are looked up, and a null entry adds
                            // no tax. The list is fixed when the ItemUsage is first created, so
                            // later logs for the same item reuse it.
                            foreach (string tax in new string[] { log.CounterType.Item.Tax1, log.CounterType.Item.Tax2 })
                            {
                                if (tax != null)
                                {
                                    Selmevik.Billing.Core.Sdk.Plugins.TaxRuleResult taxResult = TaxHelper.GetTaxResult(tax, customerAccount.ParentAccountId, customerAccount.Id, log.CounterType.Item.Id, investAddrCountry, invoiceAddrCountry, accountDetails.LegalNumber, selmevikBillingApi);
                                    taxes.Add(new ItemUsageTax()
                                    {
                                        ApplyToAmountOnly = !taxResult.IsCumulative,
                                        Name = taxResult.Description,
                                        Percent = taxResult.Percentage
                                    });
                                }
                            }

                            iu = new ItemUsage() { Item = items[log.CounterType.Item.Id], CounterUsages = new List<CounterUsage>(), Taxes = taxes };
                            result.ItemUsages.Add(iu);
                        }

                        // find counter usage for current log
                        IEnumerable<CounterUsage> existingUsages = iu.CounterUsages.Where(usage => usage.CounterType.Id == log.CounterType.Id);
                        CounterUsage cu;
                        if (existingUsages.Count() > 0)
                            cu = existingUsages.First();
                        else
                        {
                            // The counter type is taken from the cached item rather than from the
                            // log, so its ranges and unit value come from the item loaded here.
                            CounterType ct = items[log.CounterType.Item.Id].CounterTypes.Where(type => type.Id == log.CounterType.Id).FirstOrDefault();

                            cu = new CounterUsage() { CounterType = ct, CounterValue = 0, Price = 0 };
                            iu.CounterUsages.Add(cu);
                        }
                        // Example: two logs for the same counter with values 3 and 4 share one
                        // CounterUsage whose CounterValue ends at 7.
                        cu.CounterValue += log.CounterValue;
                    }
                    CalculateTotals(customerAccount, result);
                }
            }
            return result;
        }

        /// <summary>
        /// Prices each counter at the single range containing its whole summed value, so the entire
        /// amount uses that range's price rather than tiers. Price = price.Value / UnitValue *
        /// CounterValue, e.g. 10 / 1000 * 2500 = 25. Counters without a matching range or price
        /// stay at 0.
        /// </summary>
        private static void CalculateTotals(Account customerAccount, UsageReport report)
        {
            foreach (ItemUsage iu in report.ItemUsages)
            {
                IList<decimal> cumulativeTaxes = new List<decimal>();

                foreach (CounterUsage cu in iu.CounterUsages)
                {
                    CounterUsage usage = cu;

                    CounterRange range = cu.CounterType.Ranges.Where(r => r.LowerMargin <= usage.CounterValue && r.UpperMargin >= usage.CounterValue).FirstOrDefault();
                    if (range != null)
                    {
                        IList<CounterRangePrice> prices = range.Prices;
                        // The price must match both the report currency and the reseller, which is
                        // the parent account, or the customer itself when ParentAccountId equals
                        // Guid.Empty.
                        CounterRangePrice price = prices.Where(p => p.CurrencyId == report.Currency.Id
                            && p.ResellerId == (customerAccount.ParentAccountId == Guid.Empty ? customerAccount.Id : customerAccount.ParentAccountId)).FirstOrDefault();
                        if (price != null)
                        {
                            cu.Price = (price.Value / cu.CounterType.UnitValue) * cu.CounterValue;
                            iu.Subtotal += cu.Price;
                        }
                    }
                }

                // Each non-cumulative tax applies to the subtotal alone; their amounts add up, but
                // Tax1Name keeps the last name. Cumulative taxes are deferred so that they apply
                // after all non-cumulative amounts.
                foreach (ItemUsageTax tax in iu.Taxes)
                {
                    if (tax.ApplyToAmountOnly)
                    {
                        iu.Tax1Name = tax.Name;
                        iu.Tax1Total += Math.Round((iu.Subtotal * tax.Percent)/100, 2, MidpointRounding.AwayFromZero);
                    }
                    else
                    {
                        iu.Tax2Name = tax.Name;
                        cumulativeTaxes.Add(tax.Percent);
                    }
                }
                // Each cumulative tax applies to the subtotal plus all tax so far, rounded to two
                // places away from zero. Example: subtotal 100 with a 10% non-cumulative tax gives
                // Tax1Total 10; a 5% cumulative tax then gives 110 * 5 / 100 = 5.5, for a total of
                // 115.5.
                foreach (decimal tax in cumulativeTaxes)
                {
                    iu.Tax2Total += Math.Round(((iu.Subtotal + iu.Tax1Total + iu.Tax2Total) * tax) / 100, 2, MidpointRounding.AwayFromZero);
                }

                iu.Total = iu.Subtotal + iu.Tax1Total + iu.Tax2Total;

                // Report figures are plain sums of the already rounded item figures.
                report.Subtotal += iu.Subtotal;
                report.Total += iu.Total;
                report.Taxes += iu.Tax1Total + iu.Tax2Total;
            }
        }
    }
}
