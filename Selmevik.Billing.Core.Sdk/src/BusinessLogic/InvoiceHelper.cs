/*
 * Static NHibernate-backed queries and builders for invoices. Each query opens and disposes its
 * own session from SessionManager, builds an ICriteria over InvoiceData with optional customer,
 * due-date, status and notification subquery filters, and wraps each returned row in an Invoice
 * business object. The two public CreateInvoice paths, one for a subscription and one for a usage
 * report, both get the invoice header from the private CreateInvoice, which fetches customer and
 * reseller accounts, addresses and details. They then add lines and per-line taxes, and call
 * CalculateTotals last, after every line and tax is in place. The reminder listings share the
 * private GetInvoicesForReminder, and the paged ListUnpaidInvoices also returns per-currency sums.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using NHibernate;
using NHibernate.Criterion;
using Order = NHibernate.Criterion.Order;
using Selmevik.Billing.Core.DataLayer;
using Selmevik.Billing.Core.DataLayer.Entities;
using Selmevik.Billing.Core.DataLayer.Repositories;
using Selmevik.Billing.Core.Sdk.BusinessObjects;
using Selmevik.Billing.Core.Sdk.ServiceProxies;
using Selmevik.Billing.Core.Sdk.Scheduler;
using Selmevik.Billing.Core.Sdk.Authorization;
using Selmevik.Billing.Core.Sdk.Logging;
using Selmevik.Billing.Core.Sdk.Configuration;
using Selmevik.ActionTrail.Base;

namespace Selmevik.Billing.Core.Sdk.BusinessLogic
{
    /// <summary>
    /// Every method in this class is static and keeps no fields. The entities wrapped in the
    /// returned Invoice objects therefore come from a session that has already been disposed by the
    /// time the caller sees them.
    /// </summary>
    public class InvoiceHelper : IAdministratorBehavior
    {
        #region Public methods

        /// <summary>
        /// Loads the invoice by primary key, overwrites its status and writes it back in one
        /// session. An id that matches no row throws ArgumentException before anything is changed.
        /// </summary>
        public static void UpdateInvoiceStatus(Guid invoiceId, InvoiceStatus newStatus)
        {
            using (ISession session = SessionManager.Instance.OpenSession())
            {
                InvoiceData invoiceData = session.Get<InvoiceData>(invoiceId);

                if (invoiceData == null)
                {
                    throw new ArgumentException(String.Format("There is no invoice with id {0}", invoiceId));
                }

                // Status is persisted as the enum's integer value, which is why other queries here
                // compare Status with values such as (int)InvoiceStatus.Sent.
                invoiceData.Status = (int)newStatus;
                session.Update(invoiceData);
                // Flush pushes the pending update to the database before the using block disposes
                // the session; disposing alone does not write the change.
                session.Flush();
            }
        }

        /// <summary>
        /// Guid.Empty short-circuits to null without opening a session. An id that matches nothing
        /// does not return null: session.Get yields null, so the caller gets an Invoice whose
        /// DataObject is null.
        /// </summary>
        public static Invoice GetById(Guid invoiceId)
        {
            if (invoiceId == Guid.Empty)
            {
                return null;
            }

            using (NHibernate.ISession nsession = SessionManager.Instance.OpenSession())
            {
                return new Selmevik.Billing.Core.Sdk.BusinessObjects.Invoice { DataObject = nsession.Get<InvoiceData>(invoiceId) };
            }
        }

        /// <summary>
        /// Each filter is added only when its argument is set: Guid.Empty means all customers, and
        /// a null array skips that status filter. The allowed list takes InvoiceStatus values while
        /// the excluded list takes strings, and both are compared against the same Status property.
        /// </summary>
        public static List<Invoice> GetInvoicesByCustomer(Guid customerId, InvoiceStatus[] allowedStates, string[] notAllowedStates)
        {
            using (ISession session = SessionManager.Instance.OpenSession())
            {
                ICriteria criteria = session.CreateCriteria<InvoiceData>();
                if (customerId != Guid.Empty)
                {
                    criteria.Add(Restrictions.Eq("CustomerId", customerId));
                }

                if (allowedStates != null)
                {
                    criteria.Add(Restrictions.In("Status", allowedStates));
                }

                if (notAllowedStates != null)
                {
                    criteria.Add(Restrictions.Not(Restrictions.In("Status", notAllowedStates)));
                }

                return criteria.List<InvoiceData>().Select(invoiceData => 
                    new Invoice { DataObject = invoiceData }).ToList();
            }
        }

      /// <summary>
      /// The cutoff is taken from DateTime.Now, so it keeps the time of day. For example, with
      /// numberOfDays 3 at 14:00 on the 10th, invoices due up to 14:00 on the 7th match. The
      /// reminder queries use DateTime.Today instead and cut at midnight.
      /// </summary>
      public static List<Invoice> GetInvoicesWithDueDatePassed(Guid customerId, int numberOfDays, InvoiceStatus[] allowedStates, string[] notAllowedStates)
      {
            DateTime criteriaDueDate = DateTime.Now.AddDays(-1 * numberOfDays);
            List<Invoice> invoices;

            using (ISession session = SessionManager.Instance.OpenSession())
            {
                ICriteria criteria = session.CreateCriteria<InvoiceData>().Add(Restrictions.Le("DueDate", criteriaDueDate));

                if (customerId != Guid.Empty)
                {
                    criteria.Add(Restrictions.Eq("CustomerId", customerId));
                }

                if (allowedStates != null)
                {
                    criteria.Add(Restrictions.In("Status", allowedStates));
                }

                if (notAllowedStates != null)
                {
                    criteria.Add(Restrictions.Not(Restrictions.In("Status", notAllowedStates)));
                }

                var invoicesData = criteria.List<InvoiceData>();

                invoices = invoicesData.Select(invoiceData => 
                    new Invoice { DataObject = invoiceData }).ToList();

                return invoices;
            }
      }

        /// <summary>
        /// Lenient reminder selection: matches any invoice whose due date is on or before midnight
        /// today minus numberOfDays, so invoices stay eligible on every later day until the other
        /// filters exclude them.
        /// </summary>
        public static List<Invoice> GetInvoicesForReminder(int numberOfDays, string[] notificationTypes, InvoiceStatus[] allowedStates, InvoiceStatus[] notAllowedStates)
        {
            return GetInvoicesForReminder(numberOfDays, false, notificationTypes, allowedStates, notAllowedStates);
        }

        /// <summary>
        /// Strict reminder selection: DueDate must equal midnight today minus numberOfDays exactly,
        /// so a given offset matches an invoice on one day only. A DueDate that holds a time of day
        /// never matches.
        /// </summary>
        public static List<Invoice> GetInvoicesForReminderStrict(int numberOfDays, string[] notificationTypes, InvoiceStatus[] allowedStates, InvoiceStatus[] notAllowedStates)
        {
            return GetInvoicesForReminder(numberOfDays, true, notificationTypes, allowedStates, notAllowedStates);
        }

        /// <summary>
        /// Works in two modes. When lastSentReminderType is given, invoices are chosen by the age
        /// of a notification of that type rather than by due date. Otherwise they are chosen by due
        /// date. In both modes, invoices that have any notification listed in notSentReminders are
        /// dropped. For example, with type A, 7 days and notSent [B], the result is invoices that
        /// got an A at least 7 days ago and have no B yet.
        /// </summary>
        public static IList<Invoice> ListForReminder(int numberOfDays, string lastSentReminderType, string[] notSentReminders, InvoiceStatus[] invoiceAllowedStates, InvoiceStatus[] invoiceNotAllowedStates)
        {
            var param = new Dictionary<string, object>
            {
                {"numberOfDays", numberOfDays},
                {"lastSentReminderType", lastSentReminderType},
                {"notSentReminders", notSentReminders},
                {"invoiceAllowedStates", invoiceAllowedStates},
                {"invoiceNotAllowedStates", invoiceNotAllowedStates}
            };

            // The caller name comes from Thread.CurrentPrincipal.Identity, so a principal must be
            // set on the calling thread before this runs.
            LoggingHelper.LogActionTrail((int)LoggingHelper.ActionTrailClasses.Invoice, "Debug", "ListForReminder",
                string.Format("Getting invoices for reminder."),
                string.Empty, System.Threading.Thread.CurrentPrincipal.Identity.Name, param);

            using (ISession session = SessionManager.Instance.OpenSession())
            {
                ICriteria criteria = session.CreateCriteria(typeof(InvoiceData));
                if (!string.IsNullOrEmpty(lastSentReminderType))
                {

                    // One notification of the given type that is old enough is sufficient: the
                    // distinct Invoice.Id projection still includes an invoice that also has newer
                    // notifications of the same type.
                    var latestNotUnsuccessedRemindersPerInvoiceIds = DetachedCriteria
                        .For<InvoiceNotificationData>()
                        .Add(Restrictions.Eq("Type", lastSentReminderType))
			.Add(Restrictions.Le("TimeStamp", DateTime.Today.AddDays(-1*numberOfDays)))
                        .SetProjection(Projections.Distinct(Projections.Property("Invoice.Id")));

                    // The subquery replaces the due-date check entirely in this branch, so the
                    // invoice's DueDate is not considered at all.
                    criteria.Add(Subqueries.PropertyIn("Id", latestNotUnsuccessedRemindersPerInvoiceIds));
                }
                else
                {
                    // Without a previous reminder type, eligibility falls back to a due date at
                    // least numberOfDays old, measured from midnight today.
                    criteria.Add(Restrictions.Le("DueDate", DateTime.Today.AddDays(-1 * numberOfDays)));
                }

                // The exclusion ignores timestamps: any notification of a listed type, however
                // old, removes the invoice.
                if (notSentReminders != null)
                {
                    var notSentRemindersPerInvoiceIds = DetachedCriteria
                        .For<InvoiceNotificationData>()
                        .Add(Restrictions.In("Type", notSentReminders))
                        .SetProjection(Projections.Distinct(Projections.Property("Invoice.Id")));

                    // The NOT IN subquery compares against distinct invoice ids that own a
                    // notification of one of the listed types.
                    criteria.Add(Subqueries.PropertyNotIn("Id", notSentRemindersPerInvoiceIds));
                }

                if (invoiceAllowedStates != null)
                {
                    criteria.Add(Restrictions.In("Status", invoiceAllowedStates));
                }

                if (invoiceNotAllowedStates != null)
                {
                    criteria.Add(Restrictions.Not(Restrictions.In("Status", invoiceNotAllowedStates)));
                }

                return criteria.List<InvoiceData>().Select(invoiceData => 
                    new Invoice { DataObject = invoiceData }).ToList();
            }
        }
        
        /// <summary>
        /// Matching is case-insensitive. When several invoices share the reference number, the
        /// first row in database order is returned. No match throws ArgumentException instead of
        /// returning null.
        /// </summary>
        public static Invoice GetInvoiceByNo(string invoiceReferenceNumber)
        {
            using (ISession session = SessionManager.Instance.OpenSession())
            {
                IList<InvoiceData> result = session.CreateCriteria(typeof(InvoiceData))
                                                    .Add(Restrictions.Eq("ReferenceNumber", invoiceReferenceNumber).IgnoreCase())
                                                    .List<InvoiceData>();

                if (result.Count == 0)
                {
                    throw new ArgumentException(String.Format("There is no invoice with number {0}", invoiceReferenceNumber));
                }

                return new Selmevik.Billing.Core.Sdk.BusinessObjects.Invoice { DataObject = result[0] };
            }
        }

        /// <summary>
        /// Lists the subscriptions attached to one invoice, with optional inclusion and exclusion
        /// of string states.
        /// </summary>
        public static List<Subscription> GetSubscriptionsForInvoice(Guid invoiceId, string[] allowedStates, string[] notAllowedStates, Guid languageId)
        {
            using (ISession session = SessionManager.Instance.OpenSession())
            {
                // The ItemFilter is enabled with the language id on this session only, so it is
                // dropped when the session is disposed and does not affect other queries.
                session.EnableFilter("ItemFilter").SetParameter("LanguageId", languageId);

                // The "invoice" alias joins the Invoice association so that its Id can be compared
                // with invoiceId.
                ICriteria criteria = session.CreateCriteria<SubscriptionData>()
                                            .CreateAlias("Invoice", "invoice")
                                            .Add(Restrictions.Eq("invoice.Id", invoiceId));

                if (allowedStates != null)
                {
                    criteria.Add(Restrictions.In("State", allowedStates));
                }

                if (notAllowedStates != null)
                {
                    criteria.Add(Restrictions.Not(Restrictions.In("State", notAllowedStates)));
                }

                IList<SubscriptionData> foundSubscriptions = criteria.List<SubscriptionData>();

                return foundSubscriptions.Select(subscriptionData =>
                    new Subscription { DataObject = subscriptionData }).ToList();
            }
        }

        /// <summary>
        /// Recomputes the invoice totals from its lines. For each line, the net unit amount is
        /// Price minus Discount. Amount-only taxes apply to that net amount, and cumulative taxes
        /// apply on top of net plus all earlier taxes. Per-unit taxes are rounded to 2 decimals and
        /// then multiplied by Quantity. Example: Price 100, Discount 10, a 25% amount-only tax and
        /// a 10% cumulative tax, Quantity 2. Net 90, tax 22.50, tax2 11.25, giving Tax1Total 45,
        /// Tax2Total 22.50, Subtotal 180 and Total 247.50.
        /// </summary>
        public static void CalculateTotals(Invoice invoice)
        {
            decimal newSubtotal = 0;
            decimal newTax1Total = 0;
            decimal newTax2Total = 0;

            foreach (InvoiceLine invoiceLine in invoice.InvoiceLines)
            {
                decimal priceAmount = (invoiceLine.Price - invoiceLine.Discount);
                decimal tax = 0;
                decimal tax2 = 0;

                // Cumulative percentages are collected first so that they are applied only after
                // every amount-only tax of the line, whatever order the Taxes list has.
                List<decimal> tax2Percents = new List<decimal>();

                foreach (InvoiceLineTax invoiceLineTax in invoiceLine.Taxes)
                {
                    if (invoiceLineTax.ApplyToAmountOnly)
                    {
                        // The name is overwritten on each matching tax, so the invoice ends up
                        // with the name of the last amount-only tax met across all lines.
                        invoice.Tax1Name = invoiceLineTax.Name;
                        // Rounding is fixed at 2 decimals, away from zero, regardless of the
                        // currency decimal places used when the line price was set.
                        tax += Math.Round(priceAmount * invoiceLineTax.Percent / 100, 2, MidpointRounding.AwayFromZero);
                    }
                    else
                    {
                        // Same last-one-wins rule as Tax1Name, here for the cumulative taxes.
                        invoice.Tax2Name = invoiceLineTax.Name;
                        tax2Percents.Add(invoiceLineTax.Percent);
                    }
                }

                foreach (decimal tax2Percent in tax2Percents)
                {
                    // The base includes the tax2 already accumulated, so several cumulative taxes
                    // compound. Example: net 90 plus tax 22.50 gives 112.50. A 10% tax adds 11.25,
                    // then a 5% tax adds (112.50 + 11.25) × 5% = 6.1875, rounded to 6.19.
                    tax2 += Math.Round((priceAmount + tax + tax2) * tax2Percent / 100, 2, MidpointRounding.AwayFromZero);
                }

                // The already-rounded per-unit tax is scaled by Quantity, so the totals are not
                // rounded again after multiplication.
                newTax1Total += tax * invoiceLine.Quantity;
                newTax2Total += tax2 * invoiceLine.Quantity;
                newSubtotal += priceAmount * invoiceLine.Quantity;
            }

            invoice.Tax1Total = newTax1Total;
            invoice.Tax2Total = newTax2Total;
            invoice.Subtotal = newSubtotal;
            // Total is simply the sum of the three accumulators. Any value previously set on the
            // invoice is replaced, not added to.
            invoice.Total = newSubtotal + newTax1Total + newTax2Total;
        }

        /// <summary>
        /// Builds a one-line invoice for a subscription, prorating its price and discount when the
        /// stored renewal date is off the regular schedule. A null subscription returns null
        /// without calling any API.
        /// </summary>
        public static Invoice CreateInvoice(Subscription subscription, decimal penaltyRate, ISelmevikBillingApi selmevikBillingApi)
        {
            if (subscription == null)
            {
                return null;
            }

            // A factor of 1 means the full period is charged. Only the off-schedule branch below
            // changes it.
            decimal proratedTime = 1;

            // When the renewal date computed from StartDate matches the stored NextRenewalDate,
            // the subscription is on schedule and no proration applies.
            if (subscription.CalculateNextRenewalDate(subscription.StartDate) != subscription.NextRenewalDate)
            {
                // This is the renewal date computed from now, taken as a date. Its distance from
                // today is the length of the period used as the divisor.
                DateTime previousRenewalSubscription = subscription.CalculateNextRenewalDate(DateTime.Now).Date;
                TimeSpan periodInDays = previousRenewalSubscription - DateTime.Today;
                TimeSpan daysLeft = subscription.NextRenewalDate.Date - DateTime.Today;
                if (periodInDays.TotalDays == 0 || daysLeft.TotalDays == 0)
                {
                    proratedTime = 1;
                }
                else
                {
                    // The factor is days left divided by days in the period. For example, 12 days
                    // left out of 30 gives 0.4, so a price of 50 becomes 20.00. A zero on either
                    // side falls back to 1, which also avoids division by zero.
                    proratedTime = Convert.ToDecimal(daysLeft.TotalDays) / Convert.ToDecimal(periodInDays.TotalDays);
                }
            }

            Guid accountId = subscription.AccountId;
            Guid customerId = subscription.CustomerId;
            Guid createdByAccountId = subscription.CreatedByAccountId;
            // The item and currency are fetched through the API. The item supplies the price list,
            // tax names, article number and renewal data for the line.
            Item subscriptionSubject = selmevikBillingApi.GetItem(subscription.ItemId);
            Currency currency = selmevikBillingApi.GetCurrencyByCode(subscription.Currency);

            Selmevik.Billing.Core.Sdk.SelmevikAccountApi.Account customer;
            AccountDetails reseller;
            int currencyDecimalPlaces;
            // The subscription's AccountId is passed as the reseller. The out variable named
            // reseller receives the customer's AccountDetails, because the private CreateInvoice
            // assigns the GetAccountDetails(customerId) result to that parameter.
            Invoice newInvoice = InvoiceHelper.CreateInvoice(accountId, customerId, createdByAccountId, subscription.Currency, penaltyRate, subscriptionSubject.Tax1, subscriptionSubject.Tax2, out customer, out reseller, out currencyDecimalPlaces);

            // Every subscription custom attribute is copied onto the line with ItemNo 0, matching
            // the single line's ItemNo.
            var customAttributes = subscription.CustomAttributes.Keys.Select(key => new InvoiceLineCustomAttribute
            {
                ItemNo = 0,
                Name = key,
                Value = subscription.CustomAttributes[key]
            }).ToList();

            // The item must have a price in the subscription's currency. With none, Find returns
            // null and reading Value throws NullReferenceException.
            ItemPrice itemPrice = subscriptionSubject.Prices.Find(p => p.CurrencyId == currency.Id);
            decimal itemValue =  itemPrice.Value;

            // Price and Discount are both scaled by the proration factor and rounded to the
            // currency's decimal places. IsProRated is true whenever the factor is not exactly 1.
            InvoiceLine invoiceLine = new InvoiceLine
            {
                CustomAttributes = customAttributes,
                Description = subscription.Description,
                Discount = Math.Round(subscription.Discount * proratedTime, currencyDecimalPlaces, MidpointRounding.AwayFromZero),
                ItemExternalId = subscriptionSubject.ArticleNumber,
                ItemId = subscription.ItemId,
                ItemName = subscriptionSubject.Name,
                ItemNo = 0,
                ItemNumber = subscriptionSubject.ArticleNumber,
                Recurring = subscriptionSubject.Recurring,
                RenewalPeriod = subscriptionSubject.RenewalPeriod,
                RenewalPeriodUnit = subscriptionSubject.RenewalPeriodUnit,
                Price = Math.Round(itemValue * proratedTime, currencyDecimalPlaces, MidpointRounding.AwayFromZero),
                Quantity = subscription.Quantity,
                IsProRated = proratedTime != 1
            };
            // The new invoice starts with an empty line list, so the line just added is the one at
            // index 0.
            newInvoice.InvoiceLines.Add(invoiceLine);
            // This fresh Taxes list is the one the loop below fills and CalculateTotals later
            // reads.
            newInvoice.InvoiceLines[0].Taxes = new List<InvoiceLineTax>();

            // apply taxes for 1st item
            string customerCountry;
            string customerState;
            // The customer's country and state feed TaxHelper, so the tax rules are resolved by
            // the customer's location.
            AccountsHelper.GetCountry(customerId, out customerCountry, out customerState);

            // Tax1 is checked before Tax2, and null entries are skipped. A non-cumulative rule
            // result becomes an amount-only tax, which is the split CalculateTotals relies on.
            foreach (var tax in new[] { subscriptionSubject.Tax1, subscriptionSubject.Tax2 })
            {
                if (tax != null)
                {
                    Plugins.TaxRuleResult taxRuleResult = TaxHelper.GetTaxResult(tax, accountId, customerId, subscription.ItemId, customerCountry, customerState, reseller.LegalNumber, selmevikBillingApi);
                    newInvoice.InvoiceLines[0].Taxes.Add(new InvoiceLineTax { ApplyToAmountOnly = !taxRuleResult.IsCumulative, Name = taxRuleResult.Description, Percent = taxRuleResult.Percentage });
                }
            }

            // Totals are computed only now, after the line and all its taxes exist. Otherwise they
            // would stay at the zeros set by the header.
            InvoiceHelper.CalculateTotals(newInvoice);

            return newInvoice;
        }

        /// <summary>
        /// Builds a postpaid invoice with one line per item usage in the report. A null report, or
        /// one with no usages, returns null.
        /// </summary>
        public static Invoice CreatePostpaidInvoice(UsageReport report, ISelmevikBillingApi selmevikBillingApi)
        {
            if (report == null || report.ItemUsages == null || report.ItemUsages.Count == 0)
            {
                return null;
            }

            Selmevik.Billing.Core.Sdk.SelmevikAccountApi.Account customer;
            AccountDetails reseller;
            int currencyDecimalPlaces;
            // Guid.Empty as reseller makes the private CreateInvoice use the customer's parent
            // account, or the customer itself. Guid.Empty as creator makes CreatedByAccountId that
            // reseller. The header tax names come from the first usage's item only.
            Invoice newInvoice = InvoiceHelper.CreateInvoice(Guid.Empty, report.AccountId, Guid.Empty, report.Currency.Code, 0, report.ItemUsages[0].Item.Tax1, report.ItemUsages[0].Item.Tax2, out customer, out reseller, out currencyDecimalPlaces);
            newInvoice.Type = Selmevik.Billing.Core.Sdk.BusinessObjects.InvoiceType.Postpaid;
            // Start and end times are stored with DateTime.ToString(), so their text depends on
            // the current culture.
            newInvoice.CustomAttributes.Add(new InvoiceCustomAttribute { ItemNo = 0, Name = "StartTime", Value = report.StartTime.ToString() });
            newInvoice.CustomAttributes.Add(new InvoiceCustomAttribute { ItemNo = 1, Name = "EndTime", Value = report.EndTime.ToString() });

            string customerCountry;
            string customerState;
            // The location is looked up once and reused for the tax rules of every line.
            AccountsHelper.GetCountry(report.AccountId, out customerCountry, out customerState);
            
            // invoice lines and usages

            foreach (ItemUsage usage in report.ItemUsages)
            {
                // The line price is the usage subtotal rounded to the currency's decimal places,
                // with Quantity 1. Counter usages are attached for display but do not enter
                // CalculateTotals.
                InvoiceLine invoiceLine = new InvoiceLine
                {
                    CustomAttributes = new List<InvoiceLineCustomAttribute>(),
                    Description = String.Empty,
                    Discount = 0,
                    ItemExternalId = usage.Item.ArticleNumber,
                    ItemId = usage.Item.Id,
                    ItemName = usage.Item.Name,
                    ItemNo = 0,
                    ItemNumber = usage.Item.ArticleNumber,
                    Recurring = false,
                    RenewalPeriod = 0,
                    RenewalPeriodUnit = String.Empty,
                    Price = Math.Round(usage.Subtotal, currencyDecimalPlaces, MidpointRounding.AwayFromZero),
                    Quantity = 1,
                    IsProRated = false,
                    Taxes = new List<InvoiceLineTax>(),
                    Usages = new List<InvoiceLineItemUsage>()                    
                };

                foreach (CounterUsage counterUsage in usage.CounterUsages)
                {
                    string rangeName = String.Empty;
                    decimal rangePrice = 0;

                    // The range bounds are inclusive on both ends. If ranges overlap, the first
                    // one in the list wins, and a value outside every range leaves RangePrice at
                    // 0.
                    CounterRange range = counterUsage.CounterType.Ranges.Where(r =>
                        r.LowerMargin <= counterUsage.CounterValue && r.UpperMargin >= counterUsage.CounterValue).
                        FirstOrDefault();
                    
                    if(range != null)
                    {
                        var prices = range.Prices;
                        // 1. try to find a price where this reseller was the specified as the one who defined 
                        // the price
                        Guid ownerResellerId = customer.ParentAccountId == Guid.Empty ?
                            customer.Id : customer.ParentAccountId;

                        // A range price counts only when it matches both the report currency and
                        // the owner reseller. Otherwise RangePrice stays 0.
                        var price = prices.Where(candidate => candidate.CurrencyId == report.Currency.Id &&
                            candidate.ResellerId == ownerResellerId).FirstOrDefault();

                        if (price != null)
                        {
                            rangePrice = price.Value;
                        }
                    }
                    // RangePrice and the counter usage's own Price are stored side by side.
                    // Neither one changes the line Price set above.
                    invoiceLine.Usages.Add(new InvoiceLineItemUsage
                    {
                        CounterId = counterUsage.CounterType.CounterId,
                        CounterName = counterUsage.CounterType.Name,
                        CounterUnitValue = counterUsage.CounterType.UnitValue,
                        CounterUnitName = counterUsage.CounterType.UnitName,
                        RangeName = rangeName,
                        RangePrice = rangePrice,
                        CounterValue = counterUsage.CounterValue,
                        Price = counterUsage.Price
                    });
                }

                newInvoice.InvoiceLines.Add(invoiceLine);

                // apply taxes for this line - item.Tax1, item.Tax2
                foreach (var tax in new[] { usage.Item.Tax1, usage.Item.Tax2 })
                {
                    if (tax != null)
                    {
                        // Here the account passed to TaxHelper is customer.ParentAccountId, which
                        // is Guid.Empty for a customer without a parent.
                        Plugins.TaxRuleResult taxRuleResult = TaxHelper.GetTaxResult(tax, customer.ParentAccountId, report.AccountId, usage.Item.Id, customerCountry, customerState, reseller.LegalNumber, selmevikBillingApi);
                        invoiceLine.Taxes.Add(new InvoiceLineTax { ApplyToAmountOnly = !taxRuleResult.IsCumulative, Name = taxRuleResult.Description, Percent = taxRuleResult.Percentage });
                    }
                }
            }

            // Totals are recomputed once, after every line and its taxes have been added.
            InvoiceHelper.CalculateTotals(newInvoice);

            return newInvoice;
        }

        /// <summary>
        /// Runs an SQL filter on due date, notifications and status, then checks each invoice in
        /// memory. An invoice is kept only when every line's item category equals
        /// DomainCategoryName. An invoice with no lines is kept.
        /// </summary>
        public static List<Invoice> ListDomainOnlyInvoices(int numberOfDays, string[] notificationTypes, InvoiceStatus[] allowedStates, InvoiceStatus[] notAllowedStates)
        {
            var param = new Dictionary<string, object>
            {
                {"numberOfDays", numberOfDays},
                {"notificationTypes", notificationTypes},
                {"allowedStates", allowedStates},
                {"notAllowedStates", notAllowedStates}
            };

            LoggingHelper.LogActionTrail((int)LoggingHelper.ActionTrailClasses.Invoice, "Debug", "ListDomainOnlyInvoices",
                string.Format("Getting domain only invoices."),
                string.Empty, System.Threading.Thread.CurrentPrincipal.Identity.Name, param);

            using (ISession session = SessionManager.Instance.OpenSession())
            {
                var currentUser = AuthorizationHelper.GetAccountOrMasterAccount();
                // The filter language is the current account's default language, or Guid.Empty
                // when no account is resolved.
                session.EnableFilter("ItemFilter").SetParameter("LanguageId", (currentUser != null ? currentUser.DefaultLanguageId : Guid.Empty));

                ICriteria criteria = session.CreateCriteria(typeof(InvoiceData));
                    // Invoices qualify once their due date is at least numberOfDays behind
                    // midnight today.
                    criteria.Add(Restrictions.Le("DueDate", DateTime.Today.AddDays(-numberOfDays)));
                
                if (notificationTypes != null)
                {
                    // The alias joins the notification's Invoice so that the projection can return
                    // the distinct invoice ids to exclude.
                    var notSentRemindersPerInvoiceIds = DetachedCriteria
                        .For<InvoiceNotificationData>()
                        .Add(Restrictions.In("Type", notificationTypes))
                        .CreateAlias("Invoice", "invoice")
                        .SetProjection(Projections.Distinct(Projections.Property("invoice.Id")));

                    criteria.Add(Subqueries.PropertyNotIn("Id", notSentRemindersPerInvoiceIds));
                }

                if (allowedStates != null)
                {
                    criteria.Add(Restrictions.In("Status", allowedStates));
                }

                if (notAllowedStates != null)
                {
                    // apply not allowed statuses
                    criteria.Add(Restrictions.Not(Restrictions.In("Status", notAllowedStates)));
                }

                var invoices = criteria.List<InvoiceData>();
                var domainOnlyInvoices = new List<Invoice>();
                foreach (InvoiceData invoice in invoices)
                {
                    // Despite its name, the flag becomes true once a non-domain item is found, and
                    // such invoices are dropped.
                    bool domainOnly = false;
                    foreach (InvoiceLineData invoiceLine in invoice.InvoiceLines)
                    {
                        // Each line loads its item by id through this session. Repeated ids are
                        // served from the session's first-level cache after the first load.
                        ItemData item = session.Get<ItemData>(invoiceLine.ItemId);
                        if (item.Category != SelmevikBilling.Instance.DomainCategoryName)
                            domainOnly = true;
                    }

                    if (!domainOnly)
                        domainOnlyInvoices.Add(new Invoice { DataObject = invoice });
                }

                return domainOnlyInvoices;
            }
        }

        /// <summary>
        /// Returns the customer's Sent invoices that are referenced by a non-deleted subscription
        /// of the same customer. That subscription must start after terminationDate and be in one
        /// of the four listed states. Any exception is routed to the "SDK Policy" exception policy.
        /// </summary>
        public static List<Invoice> ListForCreditingOnTermination(Guid customerId, DateTime terminationDate)
        {
            try
            {
                using (ISession session = SessionManager.Instance.OpenSession())
                {
                    // The projection is the subscription's Invoice association, which is compared
                    // with invoice Id in the IN subquery below.
                    DetachedCriteria subscriptionsWithFutureTerminationsInvoiceIds =
                        DetachedCriteria.For<SubscriptionData>().
                        Add(Restrictions.Eq("Deleted", false)).
			Add(Restrictions.Eq("CustomerId", customerId)). //filter by customerId, we dont need for subscriptions from other accounts ( resellers posible)
                        Add(Restrictions.Gt("StartDate", terminationDate)).
                        Add(Restrictions.In("State",
                        new string[] { "Renewal", "Extend", "Upgrade", "Downgrade" })).
                        SetProjection(Projections.Distinct(Projections.Property("Invoice")));

                    ICriteria criteria = session.CreateCriteria(typeof(InvoiceData)).
			Add(Restrictions.Eq("CustomerId", customerId)). //filter by customerId, we dont need for subscriptions from other accounts ( resellers posible)
                        Add(Restrictions.Eq("Status", (int)InvoiceStatus.Sent)).        //is Sent
                        Add(Subqueries.PropertyIn("Id", subscriptionsWithFutureTerminationsInvoiceIds));

                    return criteria.List<InvoiceData>().Select(invoiceData =>
                        new Invoice { DataObject = invoiceData }).ToList();
                }
            }
            catch (Exception ex)
            {
                // HandleException returns true when the policy asks for the exception to be
                // rethrown. Otherwise the method returns null instead of a list.
                if (ExceptionPolicy.HandleException(ex, "SDK Policy"))
                {
                    throw;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Returns the customer's Sent invoices minus those that ListForCreditingOnTermination
        /// selects. If that call returns null after the policy handles an exception, the Any call
        /// inside RemoveAll throws ArgumentNullException.
        /// </summary>
        public static List<Invoice> ListUnpaidInvoices(Guid customerId, DateTime terminationDate)
        {
            var unpaidInvoices =
                GetInvoicesByCustomer(customerId,
                                      new[] { InvoiceStatus.Sent },
                                      null);

            var invoicesForCrediting = ListForCreditingOnTermination(customerId, terminationDate);
            // Invoices are matched by Id, so equal ids are removed even when the two lists hold
            // different object instances.
            unpaidInvoices.RemoveAll(invoice =>
                invoicesForCrediting.Any(forCrediting =>
                                         forCrediting.Id == invoice.Id));

            return unpaidInvoices;

        }

        /// <summary>
        /// Paged search over the customer's Sent invoices. Invoices tied to any non-deleted
        /// subscription starting after terminationDate are excluded, whatever that subscription's
        /// state, so the result can differ from the non-paged overload. Caller restrictions are
        /// applied next, then the query returns the total row count, the sums of Total per
        /// currency, and the requested page.
        /// </summary>
        public static SearchResult<Invoice> ListUnpaidInvoices(Guid customerId, DateTime terminationDate, int firstRow, int pageSize, string order, string propertyNameToOrder, Dictionary<string, SearchRestriction> disjunctions, Dictionary<string, SearchRestriction> conjuctions)
        {
            try
            {
                using (ISession session = SessionManager.Instance.OpenSession())
                {
                    DetachedCriteria subscriptionsWithFutureTerminationsInvoiceIds =
                    DetachedCriteria.For<SubscriptionData>().
                    Add(Restrictions.Eq("Deleted", false)).
                    Add(Restrictions.Eq("CustomerId", customerId)). //filter by customerId, we dont need for subscriptions from other accounts ( resellers posible)
                    Add(Restrictions.Gt("StartDate", terminationDate)).
                    SetProjection(Projections.Distinct(Projections.Property("Invoice")));

                    ICriteria criteria = session.CreateCriteria(typeof(InvoiceData)).
                        Add(Restrictions.Eq("CustomerId", customerId)). //filter by customerId, we dont need for subscriptions from other accounts ( resellers posible)
                        Add(Restrictions.Eq("Status", (int)InvoiceStatus.Sent)).        //is Sent
                        Add(Subqueries.PropertyNotIn("Id", subscriptionsWithFutureTerminationsInvoiceIds));

                    // Aliases are tracked by their AliasValue, so a join shared by several columns
                    // is created only once across both the conjunctions and the disjunctions.
                    List<string> addedAliases = new List<string>();

                    //apply join restrictions
                    if (conjuctions != null && conjuctions.Keys.Count > 0)
                    {
                        foreach (string columnName in conjuctions.Keys)
                        {
                            // A restriction with no AliasKey is applied directly to InvoiceData
                            // properties, without a join.
                            if (!string.IsNullOrEmpty(conjuctions[columnName].AliasKey)
                                && !addedAliases.Contains(conjuctions[columnName].AliasValue))
                            {
                                addedAliases.Add(conjuctions[columnName].AliasValue);
                                criteria.CreateAlias(conjuctions[columnName].AliasKey, conjuctions[columnName].AliasValue);
                            }

                            // Each conjunction is ANDed onto the criteria separately.
                            criteria.Add(conjuctions[columnName].ApplyRestriction(columnName));
                        }
                    }

                    if (disjunctions != null && disjunctions.Keys.Count > 0)
                    {
                        // All disjunction entries are combined with OR into a single group, and
                        // that group is ANDed with the rest of the criteria.
                        Disjunction d = Restrictions.Disjunction();
                        foreach (string columnName in disjunctions.Keys)
                        {
                            if (!string.IsNullOrEmpty(disjunctions[columnName].AliasKey)
                                && !addedAliases.Contains(disjunctions[columnName].AliasValue))
                            {
                                addedAliases.Add(disjunctions[columnName].AliasValue);
                                criteria.CreateAlias(disjunctions[columnName].AliasKey, disjunctions[columnName].AliasValue);
                            }
                            d.Add(disjunctions[columnName].ApplyRestriction(columnName));
                        }
                        criteria.Add(d);
                    }

                    //count records without applayng range restrictions for paging
                    ICriteria totalCountCriteria = (ICriteria)(criteria.Clone());
                    // The count runs on a clone taken before ordering and paging, so TotalRows
                    // covers all matching invoices. Setting the projection on the original would
                    // turn the main query into a count.
                    int totalRowsWithoutRestrictions = (int)(totalCountCriteria.SetProjection(Projections.Count("Id")).UniqueResult());

                    //get invoice sums for group by currency
                    ICriteria totalOverviewForCurrenciesCriteria = (ICriteria)(criteria.Clone());
                    // Another clone groups by currency. Each result row is an object array holding
                    // the currency and the sum of Total for it.
                    IList userGroupsResult = totalOverviewForCurrenciesCriteria.
                        SetProjection(
                            //groupby, sum
                            Projections.GroupProperty("Currency"), //0
                            Projections.Sum("Total") //1
                        ).List();

                    //order and get results
                    criteria.AddOrder(order == "asc" ? Order.Asc(propertyNameToOrder) : Order.Desc(propertyNameToOrder));

                    //if sorting by date order by 2 columns
                    if (propertyNameToOrder == "DueDate")
                    {
                        // When sorting by due date, Number is a tie-breaker in the same direction,
                        // which keeps page boundaries stable for invoices due on the same date.
                        criteria.AddOrder(order == "asc" ? Order.Asc("Number") : Order.Desc("Number"));
                    }

                    // A pageSize of 0 disables paging entirely. Otherwise, for example, firstRow
                    // 20 with pageSize 10 returns the 21st to 30th rows.
                    if (pageSize != 0) //only if paging required
                    {
                        criteria.SetFirstResult(firstRow);
                    }

                    // A negative pageSize still applies firstRow but sets no row limit.
                    if (pageSize > 0)
                    {
                        criteria.SetMaxResults(pageSize);
                    }

                    IList<InvoiceData> result = criteria.List<InvoiceData>();

                    var searchResult = new SearchResult<Invoice>
                    {
                        Results = new List<Invoice>(),
                        TotalRows = totalRowsWithoutRestrictions,
                        CustomObjects = new Dictionary<string, object>()
                    };

                    foreach (var res in result)
                    {
                        searchResult.Results.Add(new Invoice { DataObject = res });
                    }

                    foreach (var uGroup in userGroupsResult)
                    {
                        // Each currency's sum is stored under the currency text. Grouping yields
                        // each currency once, so the keys do not collide.
                        searchResult.CustomObjects.Add(((object[])uGroup)[0].ToString(), ((object[])uGroup)[1]);
                    }
                    return searchResult;
                }
            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "SDK Policy"))
                {
                    throw;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Collects the distinct, non-empty invoice ids of the subscriptions and loads those
        /// invoices in one IN query.
        /// </summary>
        public static List<Invoice> ListInvoicesForSubscriptions(List<Subscription> subscriptions)
        {
            List<Guid> invoiceGuids = new List<Guid>();
            
            // The Where is evaluated lazily, so its Any check sees ids added in earlier
            // iterations, and repeated invoice ids are skipped.
            foreach (Subscription subscription in subscriptions.Where(subscription => subscription.InvoiceId != Guid.Empty && !invoiceGuids.Any(x => x.Equals(subscription.InvoiceId))))
            {
                invoiceGuids.Add(subscription.InvoiceId);
            }

            using (ISession session = SessionManager.Instance.OpenSession())
            {
                ICriteria criteria = session.CreateCriteria(typeof(InvoiceData))
                                            .Add(Restrictions.In("Id", invoiceGuids.ToArray()));

                IList<InvoiceData> foundInvoices = criteria.List<InvoiceData>();

                return foundInvoices.Select(invoiceData =>
                    new Invoice { DataObject = invoiceData }).ToList();
            }
        }

        /// <summary>
        /// Note that we will set the invoice not to the first day of the month but to the 1st of the next month. (This is to compansate for different TZ.) 
        /// </summary>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public static DateTime GetNextPostpaidInvoiceDate(Guid customerId)
        {
            // Returns the first day of the month after today's month. For example, any day in
            // December gives 1 January of the next year, because AddMonths rolls the year.
            DateTime temp = DateTime.Today.AddMonths(1);
            return new DateTime(temp.Year, temp.Month, 1);
        }

        public static IList<Guid> ListCustomersWithPostpaidInvoice(DateTime startTime, DateTime endTime)
        {
            // Only New, Sent and Closed invoices count, passed to the repository as their integer
            // values.
            int[] allowedStates = { (int)InvoiceStatus.New, (int)InvoiceStatus.Sent, (int)InvoiceStatus.Closed };
            using (InvoiceRepository invoiceRepository = new InvoiceRepository())
            {
                return invoiceRepository.ListCustomersWithPostpaidInvoice(startTime, endTime, allowedStates);
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Builds an unsaved invoice header. The reseller is resolved from resellerId, or else from
        /// the customer's parent, or else the customer itself. The header gets the customer's
        /// billing address and the reseller's main address, a due date based on the reseller's
        /// payment period, and zero totals. Through the out parameters the caller gets the customer
        /// account, the customer's details and the currency decimal places to use.
        /// </summary>
        private static Invoice CreateInvoice(Guid resellerId, Guid customerId, Guid createdByAccountId, string currencyCode, decimal penaltyRate, string tax1Name, string tax2Name, 
            out Selmevik.Billing.Core.Sdk.SelmevikAccountApi.Account customer, out BusinessObjects.AccountDetails customerDetails, out int currencyDecimalPlaces)
        {
            Selmevik.Billing.Core.Sdk.SelmevikAccountApi.Account reseller;
            Selmevik.Billing.Core.Sdk.SelmevikAccountApi.AccountAddress customerAccountAddress;
            Selmevik.Billing.Core.Sdk.SelmevikAccountApi.AccountAddress resellerAccountAddress;

            using (AccountApiProxy accountApiProxy = new AccountApiProxy())
            {
                customer = accountApiProxy.GetAccountById(customerId);
                // For example, with resellerId Guid.Empty and a customer without a parent, the
                // customer is its own reseller.
                reseller = accountApiProxy.GetAccountById(resellerId == Guid.Empty ? customer.ParentAccountId == Guid.Empty ? customer.Id : customer.ParentAccountId : resellerId);
                customerAccountAddress = accountApiProxy.GetAccountAddressById(customer.BillingAddressId);
                resellerAccountAddress = accountApiProxy.GetAccountAddressById(reseller.MainAddressId);
            }

            AccountDetails resellerAccountDetails = AccountsHelper.GetAccountDetails(reseller.Id);
            customerDetails = AccountsHelper.GetAccountDetails(customerId);
            // The decimal places are never below 2. For example, a configured 0 becomes 2 and 3
            // stays 3.
            currencyDecimalPlaces = resellerAccountDetails.CurrencyDecimalPlaces < 2 ? 2 : resellerAccountDetails.CurrencyDecimalPlaces;

            ScheduledTask task = new ScheduledTask { SkipHolidays = true, SkipWeekend = true };
            // The due date starts at today plus the reseller's payment period in days and is moved
            // by SchedulerApi with weekend and holiday skipping enabled.
            DateTime dueDate = SchedulerApi.GetNextWorkingDay(task, DateTime.Today.AddDays(resellerAccountDetails.InvoicePaymentPeriod));

            // The header starts as New and Unsent, with an empty Number, zero totals and no lines.
            // CreatedByAccountId falls back to the reseller when none is given.
            return new Invoice(){AccountId = reseller.Id, CreatedByAccountId = createdByAccountId != Guid.Empty ? createdByAccountId : reseller.Id, Currency = currencyCode, CustomAttributes = new List<InvoiceCustomAttribute>(), CustomerAddress = customerAccountAddress.Address, CustomerAddress2 = customerAccountAddress.Address2, CustomerCity = customerAccountAddress.City, CustomerCompanyName = customerAccountAddress.CompanyName, CustomerCompanyNumber = customerAccountAddress.CompanyNumber, CustomerCountry = customerAccountAddress.Country.Code, CustomerEmail = customerAccountAddress.Email, CustomerFirstName = customerAccountAddress.FirstName, CustomerId = customer.Id, CustomerLastName = customerAccountAddress.LastName, CustomerName = customer.Name, CustomerZip = customerAccountAddress.Zip, CustomerLegalNumber = customerDetails.LegalNumber, Description = String.Empty, DueDate = dueDate, InvoiceDate = DateTime.Now, Notes = String.Empty, Number = String.Empty, PenaltyRate = penaltyRate, RenderedContent = String.Empty, ResellerAddress = resellerAccountAddress.Address, ResellerAddress2 = resellerAccountAddress.Address2, ResellerCity = resellerAccountAddress.City, ResellerCompanyName = resellerAccountAddress.CompanyName, ResellerCompanyNumber = resellerAccountAddress.CompanyNumber, ResellerCountry = resellerAccountAddress.Country.Code, ResellerFirstName = resellerAccountAddress.FirstName, ResellerLastName = resellerAccountAddress.LastName, ResellerZip = resellerAccountAddress.Zip, SendStatus = InvoiceSendStatus.Unsent, Status = InvoiceStatus.New, Subtotal = 0, Tax1Name = tax1Name, Tax1Total = 0, Tax2Name = tax2Name, Tax2Total = 0, TemplateId = Guid.Empty, Total = 0, InvoiceLines = new List<InvoiceLine>() };
        }

        /// <summary>
        /// Shared query for both reminder variants: strictCondition switches the due-date test from
        /// on-or-before to exact equality. The remaining filters match the lenient ones in
        /// ListForReminder.
        /// </summary>
        private static List<Invoice> GetInvoicesForReminder(int numberOfDays, bool strictCondition, string[] notificationTypes, InvoiceStatus[] allowedStates, InvoiceStatus[] notAllowedStates)
        {
            var param = new Dictionary<string, object>
            {
                {"numberOfDays", numberOfDays},
                {"strictCondition", strictCondition},
                {"notificationTypes", notificationTypes},
                {"allowedStates", allowedStates},
                {"notAllowedStates", notAllowedStates}
            };

            LoggingHelper.LogActionTrail((int)LoggingHelper.ActionTrailClasses.Invoice, "Debug",
                "GetInvoicesForReminder",
                string.Format("Getting invoices for reminder."),
                string.Empty, System.Threading.Thread.CurrentPrincipal.Identity.Name, param);

            // Today is at midnight, so with numberOfDays 5 the cutoff is midnight five days ago.
            DateTime criteriaDate = DateTime.Today.AddDays(-numberOfDays);

            using (ISession session = SessionManager.Instance.OpenSession())
            {
                ICriteria criteria = session.CreateCriteria(typeof(InvoiceData))
                    .Add((strictCondition ? Restrictions.Eq("DueDate", criteriaDate) : Restrictions.Le("DueDate", criteriaDate)));

                if (notificationTypes != null)
                {
                    var notSentRemindersPerInvoiceIds = DetachedCriteria
                        .For<InvoiceNotificationData>()
                        .Add(Restrictions.In("Type", notificationTypes))
                        .SetProjection(Projections.Distinct(Projections.Property("Invoice.Id")));

                    // Invoices that already have any notification of a listed type are excluded,
                    // however old that notification is.
                    criteria.Add(Subqueries.PropertyNotIn("Id", notSentRemindersPerInvoiceIds));
                }

                if (allowedStates != null)
                {
                    criteria.Add(Restrictions.In("Status", allowedStates));
                }

                if (notAllowedStates != null)
                {
                    criteria.Add(Restrictions.Not(Restrictions.In("Status", notAllowedStates)));
                }

                return criteria.List<InvoiceData>().Select(invoiceData =>
                    new Invoice { DataObject = invoiceData }).ToList();
            }
        }

        #endregion
    }
}
