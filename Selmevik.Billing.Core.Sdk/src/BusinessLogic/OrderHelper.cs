/*
 * Loads orders through short-lived NHibernate sessions, wraps each OrderData row in an Order
 * business object, and holds the order pricing and validation helpers. FillOrderTaxes resolves
 * each line's item and asks TaxHelper, through GetOrderLineTaxes, for up to two taxes per line,
 * marking non-cumulative ones as ApplyToAmountOnly. CalculateTotalAmounts then reads those flags
 * to split line tax into a plain tax1 and a compounding tax2, and writes the order totals.
 * ShouldBeAlignedWithMainSubscription uses configuration, the main subscription and the item's
 * renewal period to decide whether an extra service follows the main subscription's renewal.
 * ListForReminder builds a filtered query for reminder runs, and ValidateOrder checks an order
 * against existing accounts and the provisioning plugin.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Selmevik.Billing.Core.Sdk.BusinessObjects;
using Selmevik.Billing.Core.DataLayer;
using NHibernate;
using NHibernate.Criterion;
using Selmevik.Billing.Core.Sdk.Logging;
using Selmevik.Billing.Core.Sdk.Exceptions;
using Selmevik.Billing.Core.Sdk.ServiceProxies;
using Selmevik.Billing.Core.DataLayer.Entities;
using Order = Selmevik.Billing.Core.Sdk.BusinessObjects.Order;

namespace Selmevik.Billing.Core.Sdk.BusinessLogic
{
    /// <summary>
    /// All members are static, and each lookup opens its own session and disposes it before the
    /// caller receives the Order.
    /// </summary>
    public class OrderHelper : Authorization.IAdministratorBehavior
    {
        /// <summary>
        /// Fetches by primary key; NHibernate's Get returns null for a missing row, and that null
        /// is turned into an ArgumentException naming the ID.
        /// </summary>
        public static Order GetOrderById(Guid orderId)
        {
            using (ISession session = SessionManager.Instance.OpenSession())
            {
                OrderData orderData = session.Get<OrderData>(orderId);

                if (orderData == null)
                {
                    throw new ArgumentException(string.Format("There is no order in database for the specified ID: {0}", orderId));
                }

                return new Order() { DataObject = orderData };
            }
        }

        /// <summary>
        /// Matches on the Number property; UniqueResult throws if more than one order has that
        /// number, and a miss throws ArgumentException.
        /// </summary>
        public static Order GetOrderByNumber(string orderNumber)
        {
            using (ISession session = SessionManager.Instance.OpenSession())
            {
                OrderData orderData = session.CreateCriteria<OrderData>()
                    .Add(Restrictions.Eq("Number", orderNumber))
                    .UniqueResult<OrderData>();

                if (orderData == null)
                {
                    throw new ArgumentException(string.Format("There is no order in database for the specified number: {0}", orderNumber));
                }

                return new Order() { DataObject = orderData };
            }
        }

        /// <summary>
        /// Joins orders to their lines and matches on a line's SubscriptionId. Unlike the other
        /// lookups, a miss does not throw here: the returned Order wraps a null DataObject.
        /// </summary>
        public static Order GetOrderBySubscriptionId(Guid subscriptionId)
        {
            using (ISession session = SessionManager.Instance.OpenSession())
            {
                ICriteria criteria = session.CreateCriteria(typeof(OrderData))
                        .CreateAlias("OrderLines", "orderLine")
                        .Add(Restrictions.Eq("orderLine.SubscriptionId", subscriptionId));
                        
                OrderData orderData = criteria.UniqueResult<OrderData>();

                return new Order() { DataObject = orderData };
            }
        }


        /// <summary>
        /// The statuses are cast to int for the IN restriction on Status, and each resulting row is
        /// wrapped in its own Order.
        /// </summary>
        public static IList<Order> ListByStatuses(IList<OrderStatus> statuses)
        {
            using (ISession session = SessionManager.Instance.OpenSession())
            {
                IList<OrderData> orderDataList = session.CreateCriteria<OrderData>()
                    .Add(Restrictions.In("Status", statuses.Select(orderStatus => (int)orderStatus).ToArray()))
                    .List<OrderData>();

                return orderDataList.Select(orderData => new Order { DataObject = orderData }).ToList();
            }
        }

        #region Static Helpers

        /// <summary>
        /// Sums net price and taxes per unit times quantity over all lines, and writes the results
        /// into the order and its lines.
        /// </summary>
        public static Order CalculateTotalAmounts(ISelmevikBillingApi api, Order order)
        {
            decimal subtotal = 0;
            decimal taxTotal1 = 0;
            decimal taxTotal2 = 0;
            order.DiscountTotal = 0;
            foreach (OrderLine orderLine in order.OrderLines)
            {
                List<decimal> taxRateTotal2 = new List<decimal>();
                // A coefficient of 0 is treated as 1, meaning no proration, and the resolved value
                // is written back to the line.
                orderLine.ProrateCoeficient = orderLine.ProrateCoeficient == 0 ? 1 : orderLine.ProrateCoeficient;

                // Price and Discount are scaled in place, so calling this again on the same order
                // scales them a second time. Example: Price 100, Discount 10 and coefficient 0.5
                // give Price 50, Discount 5, net 45 per unit.
                orderLine.Price = orderLine.Price * orderLine.ProrateCoeficient;
                orderLine.Discount = orderLine.Discount * orderLine.ProrateCoeficient;
                // The subtotal is net of discount and multiplied by quantity, so quantity 2 adds
                // 90 in the example.
                subtotal += (orderLine.Price - orderLine.Discount) * orderLine.Quantity;

                decimal tax1 = 0;
                decimal tax2 = 0;

                foreach (OrderLineTax orderLineTax in orderLine.Taxes)
                {
                    // Non-cumulative taxes apply only to the net unit price; if a line has
                    // several, the last one sets tax1. The order's Tax1Name and Tax1Rate keep the
                    // last such tax seen across all lines.
                    if (orderLineTax.ApplyToAmountOnly)
                    {
                        order.Tax1Name = orderLineTax.Name;
                        order.Tax1Rate = orderLineTax.Percent;
                        // Rounded to cents with halves away from zero: 25% of 45 gives 11.25.
                        tax1 = Math.Round((orderLine.Price - orderLine.Discount) * orderLineTax.Percent / 100, 2, MidpointRounding.AwayFromZero);
                    }
                    else
                    {
                        order.Tax2Name = orderLineTax.Name;
                        order.Tax2Rate = orderLineTax.Percent;
                        // Cumulative rates are gathered per line and applied after its plain tax.
                        taxRateTotal2.Add(orderLineTax.Percent);
                    }
                }

                // In the example, a single cumulative 10% rate gives round(56.25 * 0.10) = 5.63,
                // because 5.625 rounds away from zero; a second rate would also tax that 5.63.
                foreach (decimal z in taxRateTotal2)
                {
                    // Each cumulative pass taxes the net price plus tax1 and the tax2 built so
                    // far, so the order of the cumulative taxes changes the result.
                    tax2 += Math.Round((orderLine.Price - orderLine.Discount + tax1 + tax2) * z / 100, 2, MidpointRounding.AwayFromZero);
                }

                // Line taxes are per unit and are multiplied by quantity for the order totals.
                taxTotal1 += orderLine.Quantity * tax1;

                // With quantity 2 the example adds 22.50 to taxTotal1 and 11.26 to taxTotal2.
                taxTotal2 += orderLine.Quantity * tax2;

                // The discount total counts the prorated discount once per unit: 5 * 2 = 10 in the
                // example.
                order.DiscountTotal += orderLine.Discount * orderLine.Quantity;

                // The line Total stays per unit, unlike the order totals: 45 + 11.25 + 5.63 =
                // 61.88 in the example, while the order Total below becomes 90 + 22.50 + 11.26 =
                // 123.76.
                orderLine.Total = orderLine.Price - orderLine.Discount + tax1 + tax2;
            }

            order.Tax1Total = taxTotal1;
            order.Tax2Total = taxTotal2;
            order.Subtotal = subtotal;
            order.Total = subtotal + taxTotal1 + taxTotal2;

            // The caller's order has already been updated in place above; the returned Order is a
            // new object on the same DataObject, with only Id and the two rates assigned.
            Order clonedOrder = new Order
            {
                DataObject = order.DataObject,
                Id = order.Id,
                Tax1Rate = order.Tax1Rate,
                Tax2Rate = order.Tax2Rate
            };

            return clonedOrder;
        }

        /// <summary>
        /// Looks up the non-empty item tax codes in order, tax1 code first, so the list holds zero
        /// to two entries. A cumulative result gets ApplyToAmountOnly false, which
        /// CalculateTotalAmounts then compounds. This overload passes an empty country tag to
        /// TaxHelper.
        /// </summary>
        public static List<OrderLineTax> GetOrderLineTaxes(ISelmevikBillingApi selmevikBillingApi, string itemTax1, string itemTax2, Guid resellerId, Guid customerId, Guid itemId, string customerCountry, string customerLegalNumber)
        {
            List<OrderLineTax> orderLineTaxes = new List<OrderLineTax>();

            foreach (string itemTax in new[] { itemTax1, itemTax2 })
            {
                if (!string.IsNullOrEmpty(itemTax))
                {
                    var taxResult = TaxHelper.GetTaxResult(itemTax, resellerId,
                            customerId, itemId, customerCountry, string.Empty, customerLegalNumber, selmevikBillingApi);

                    OrderLineTax orderLineTax = new OrderLineTax
                    {
                        Name = taxResult.Description,
                        Percent = taxResult.Percentage,
                        ApplyToAmountOnly = !taxResult.IsCumulative,
                    };

                    orderLineTaxes.Add(orderLineTax);
                }
            }

            return orderLineTaxes;
        }

        /// <summary>
        /// Same as the overload above, except that the customer's country tag is passed on to
        /// TaxHelper.
        /// </summary>
        public static List<OrderLineTax> GetOrderLineTaxes(ISelmevikBillingApi selmevikBillingApi, string itemTax1, string itemTax2, Guid resellerId, Guid customerId, Guid itemId, string customerCountry, string customerCountryTag, string customerLegalNumber)
        {
            List<OrderLineTax> orderLineTaxes = new List<OrderLineTax>();

            foreach (string itemTax in new[] { itemTax1, itemTax2 })
            {
                if (!string.IsNullOrEmpty(itemTax))
                {
                    var taxResult = TaxHelper.GetTaxResult(itemTax, resellerId, 
                            customerId, itemId, customerCountry, customerCountryTag, customerLegalNumber, selmevikBillingApi);

                    OrderLineTax orderLineTax = new OrderLineTax
                    {
                        Name = taxResult.Description,
                        Percent = taxResult.Percentage,
                        ApplyToAmountOnly = !taxResult.IsCumulative,
                    };

                    orderLineTaxes.Add(orderLineTax);
                }
            }

            return orderLineTaxes;
        }

        public static Order FillOrderTaxes(ISelmevikBillingApi api, Order order)
        {
            foreach (OrderLine orderLine in order.OrderLines)
            {
                // A line without an ItemId is resolved by its article number, and the found item's
                // Id is written back to the line so the tax lookup can use it.
                Item item = orderLine.ItemId == Guid.Empty ? api.GetItemByArticleNumber(orderLine.ItemNumber) : api.GetItem(orderLine.ItemId);

                orderLine.ItemId = item.Id;

                // Replaces any taxes already on the line, using the overload without a country
                // tag.
                orderLine.Taxes = OrderHelper.GetOrderLineTaxes(api, item.Tax1, item.Tax2, order.ResellerId, order.CustomerId, orderLine.ItemId, order.CustomerCountry, order.CustomerLegalNumber);
            }
            return order;
        }

        /// <summary>
        /// Resolves the line's item the same way FillOrderTaxes does and defers to the item
        /// overload; a null line or null subscription returns false before any item lookup.
        /// </summary>
        public static bool ShouldBeAlignedWithMainSubscription(ISelmevikBillingApi api, OrderLine orderLine, Subscription mainSubscription)
        {
            if (orderLine == null || mainSubscription == null)
            {
                return false;
            }

            Item item = orderLine.ItemId == default(Guid) ? api.GetItemByArticleNumber(orderLine.ItemNumber) : api.GetItem(orderLine.ItemId);

            return ShouldBeAlignedWithMainSubscription(item, mainSubscription);
        }

        /// <summary>
        /// Returns true only if all of these hold: alignment is enabled in configuration, the main
        /// subscription is a Hosting one in state OK and not past its renewal date, the item is an
        /// ExtraService, and the item's renewal period is at least as long as the time left until
        /// the main renewal.
        /// </summary>
        public static bool ShouldBeAlignedWithMainSubscription(Item item, Subscription mainSubscription)
        {
            if (item == null || mainSubscription == null)
            {
                return false;
            }

            if (!Sdk.Configuration.SelmevikBilling.Instance.AllignServicesWithMainSubscription)
            {
                return false;
            }

            if (mainSubscription.Type != "Hosting" || mainSubscription.State != "OK" || mainSubscription.NextRenewalDate < DateTime.Now)
            {
                return false;
            }

            if (item.Category != "ExtraService")
            {
                return false;
            }

            DateTime now = DateTime.Now;

            // Example: a 30-day item period against 20 days left passes this check; against 45
            // days left the method returns false.
            if (BusinessLogic.ItemHelper.GetRenewalPeriod(now, item.RenewalPeriod, item.RenewalPeriodUnit) < (mainSubscription.NextRenewalDate - now))
            {
                return false;
            }

            return true;
        }
        #endregion

        /// <summary>
        /// Builds a single criteria query in which OrderType is always required; each filter whose
        /// argument is null or empty is skipped.
        /// </summary>
        public static IList<Order> ListForReminder(int numberOfDays, string lastSentNotificationType, string[] notSentNotificationTypes, OrderStatus[] allowedStates, OrderStatus[] notAllowedStates,
            string orderType, string[] itemCategories)
        {
            Dictionary<string, object> stepValues = new Dictionary<string, object>();

            stepValues.Add("numberOfDays", numberOfDays);
            stepValues.Add("lastSentNotificationType", lastSentNotificationType); 
            stepValues.Add("notSentNotificationTypes", notSentNotificationTypes);
            stepValues.Add("allowedStates", allowedStates);
            stepValues.Add("notAllowedStates", notAllowedStates);
            stepValues.Add("orderType", orderType);
            stepValues.Add("itemCategories", itemCategories);

            // All arguments are logged as an action trail under the current thread principal's
            // name before the query runs.
            LoggingHelper.LogActionTrail(
                LoggingHelper.TrailTypes.ERP,
                "Debug",
                "ListForReminder",
                string.Format("Gettin orders for reminder."),
                string.Empty, System.Threading.Thread.CurrentPrincipal.Identity.Name, stepValues);
            
            using (ISession session = SessionManager.Instance.OpenSession())
            {
                ICriteria crit = session.CreateCriteria(typeof(OrderData))
                    .Add(Restrictions.Eq("OrderType", orderType));

                // With a last-sent type, age is measured from that notification: an order
                // qualifies if any notification of that type is stamped on or before today minus
                // numberOfDays. Without a last-sent type, the order date is compared instead. For
                // example, numberOfDays 7 puts the cutoff at midnight seven days before today.
                if (!string.IsNullOrEmpty(lastSentNotificationType))
                {
                    DetachedCriteria lastSentNotificationTypeCriteria =
                        DetachedCriteria.For<OrderNotificationData>()
                                        .Add(Restrictions.Eq("Type", lastSentNotificationType))
                                        .Add(Restrictions.Le("TimeStamp", DateTime.Today.AddDays(-numberOfDays)))
                                        .SetProjection(Projections.Distinct(Projections.Property("Order.Id")));
                    crit.Add(Subqueries.PropertyIn("Id", lastSentNotificationTypeCriteria));
                }
                else
                {
                    crit.Add(Restrictions.Le("OrderDate", DateTime.Today.AddDays(-numberOfDays)));
                }

                if (notSentNotificationTypes != null)
                {
                    DetachedCriteria notsentNotificationTypesCriteria =
                        DetachedCriteria.For<OrderNotificationData>()
                                        .Add(Restrictions.In("Type", notSentNotificationTypes))
                                        .SetProjection(Projections.Distinct(Projections.Property("Order.Id")));
                    // Excludes every order that already has a notification of any of these types.
                    crit.Add(Subqueries.PropertyNotIn("Id", notsentNotificationTypesCriteria));
                }
                if (allowedStates != null)
                {
                    crit.Add(Restrictions.In("Status", allowedStates));
                }
                if (notAllowedStates != null)
                {
                    // Excludes orders whose status is in the list.
                    crit.Add(Restrictions.Not(Restrictions.In("Status", notAllowedStates)));
                }
                if (itemCategories != null)
                {
                    // Keeps orders with at least one line whose ItemId belongs to an item in one
                    // of the categories; the alias joins the order lines into the main query.
                    DetachedCriteria itemsCriteria =
                        DetachedCriteria.For<ItemData>()
                                        .Add(Restrictions.In("Category", itemCategories))
                                        .SetProjection(Projections.Distinct(Projections.Property("Id")));
                    crit.CreateAlias("OrderLines", "orderLines");
                    crit.Add(Subqueries.PropertyIn("orderLines.ItemId", itemsCriteria));
                }

                return crit.List<OrderData>().Select(orderData => new Order { DataObject = orderData }).ToList();
            }
        }

        /// <summary>
        /// Checks run in this order, and the first failure throws: already processed, account
        /// conflict for a new customer, missing SubscriptionId on an upgrade or downgrade, and
        /// finally the configured provisioning plugin's own validation.
        /// </summary>
        public static void ValidateOrder(Order order, ISelmevikBillingApi selmevikBillingApi)
        {
            if (order.Status == OrderStatus.ProcessedOK)
            {
                throw new Exception("Order is already processed");
            }

            // For an order without a customer, an existing account with the same email is reused
            // only if its main address matches the order's customer fields; if no account is
            // found, CustomerId stays empty.
            if (order.CustomerId == Guid.Empty)
            {
                using (AccountApiProxy api = new AccountApiProxy())
                {
                    var customer = api.GetAccountForUser(order.CustomerEmail);

                    if (customer != null)
                    {
                        var customerAddress = api.GetAccountAddressById(customer.MainAddressId);
                        // ReplaceNull makes null and empty strings compare equal; any other
                        // difference in these fields throws, because the email is already taken by
                        // an account with different details.
                        if ((ReplaceNull(customerAddress.FirstName) != ReplaceNull(order.CustomerFirstName))
                            || (ReplaceNull(customerAddress.LastName) != ReplaceNull(order.CustomerLastName))
                            || (ReplaceNull(customerAddress.Address) != ReplaceNull(order.CustomerAddress))
                            || (ReplaceNull(customerAddress.CompanyName) != ReplaceNull(order.CustomerCompanyName))
                            || (ReplaceNull(customerAddress.CompanyNumber) != ReplaceNull(order.CustomerCompanyNumber))
                            || (ReplaceNull(customerAddress.City) != ReplaceNull(order.CustomerCity))
                            || (ReplaceNull(customerAddress.Zip) != ReplaceNull(order.CustomerZip))
                            || (ReplaceNull(customerAddress.Country.Code) != ReplaceNull(order.CustomerCountry)))
                        {
                            throw new ApplicationException(string.Format("User with username {0} already exists.",
                                                          order.CustomerEmail));
                        }

                        // The order is changed here, so the plugin and later steps see the
                        // existing account.
                        order.CustomerId = customer.Id;
                    }
                }
            }

            if ((order.OrderType == "DOWNGRADE") || (order.OrderType == "UPGRADE"))
            {
                // Only the presence of the attribute is checked, not its value.
                if (order.CustomAttributes.Find(attr => attr.Name == "SubscriptionId") == null)
                {
                    throw new Exception("Required custom attribute SubscriptionId was not found.");
                }
            }

            // The plugin is chosen by the name in configuration and receives the same API
            // instance.
            Plugins.IProvisioningPlugin provisioningPlugin =
                Plugins.PluginFactory.GetPluginByName<Plugins.IProvisioningPlugin>(
                    Sdk.Configuration.SelmevikBilling.Instance.ProvisioningPluginName, selmevikBillingApi);

            provisioningPlugin.ValidateOrder(order);
        }

        /// <summary>
        /// Maps null to an empty string so that the address comparison treats the two alike.
        /// </summary>
        private static string ReplaceNull(string s)
        { 
            return s ?? string.Empty;
        }
    }
}
