// The example: prepares the execution context, stores a currency and an item with a price, reads a
// customer from the account service and computes an order's totals. The account service (the
// stand-in stubs/AccountService) and PostgreSQL must be running; see the README.
using System;
using System.Collections.Generic;
using NHibernate;
using Selmevik.Billing.Core.DataLayer;
using Selmevik.Billing.Core.DataLayer.Entities;
using Selmevik.Billing.Core.DataLayer.Repositories;
using Selmevik.Billing.Core.Sdk.BusinessLogic;
using Selmevik.Billing.Core.Sdk.BusinessObjects;
using Selmevik.Billing.Core.Sdk.SelmevikAccountApi;
using ExecutionContext = Selmevik.Common.ExecutionContext;

namespace Selmevik.Example
{
    public static class Program
    {
        public static void Main()
        {
            bool contextCreated = ExecutionContextHelper.PrepareContext();
            try
            {
                // The customer, from the account service.
                Account customer = AccountsHelper.GetAccount("master");
                Console.WriteLine("Customer:  {0} ({1}), id {2}", customer.Name, customer.CompanyName, customer.Id);

                // The currency, stored once in the context's DbManager transaction.
                Currency euro = new Currency { Code = "EUR", Name = "Euro", Symbol = "€", IsActive = true };
                bool weStartedTransaction;
                ITransaction transaction = ExecutionContext.Current.Extension<DbManager>().GetTransaction(true, out weStartedTransaction);
                using (CurrencyRepository currencyRepository = new CurrencyRepository())
                {
                    CurrencyData currencyData = currencyRepository.GetCurrencyByCode(euro.Code) ?? euro.DataObject;
                    currencyRepository.Save(currencyData);
                    euro.DataObject = currencyData;
                }
                if (weStartedTransaction)
                {
                    transaction.Commit();
                }
                Console.WriteLine("Currency:  {0} {1}, id {2}", euro.Code, euro.Name, euro.Id);

                // The item with its name in the customer's language and a monthly price in euros.
                Item item = ItemHelper.CreateItem(new Item
                {
                    ArticleNumber = "HOST-100",
                    Category = "Hosting",
                    Recurring = true,
                    RenewalPeriod = 1,
                    RenewalPeriodUnit = "Month",
                    Tax1 = "VAT",
                    MultilanguageNames = new Dictionary<Guid, string> { { customer.DefaultLanguageId, "Web hosting basic" } },
                    Prices = new List<ItemPrice> { new ItemPrice("Monthly fee", 9.90m) { CurrencyId = euro.Id } }
                }, customer);
                // The name is read back through the ItemFilter in the customer's language.
                string itemName = item.GetNameByAccount(customer);
                Console.WriteLine("Item:      {0} {1}, {2} {3}, id {4}", item.ArticleNumber, itemName, item.Prices[0].Value, euro.Code, item.Id);

                // An order of three months of the item with 24 % VAT on the net price. The billing
                // API argument is the caller's service; CalculateTotalAmounts does not use it.
                Order order = new Order
                {
                    CustomerId = customer.Id,
                    CustomerName = customer.Name,
                    CustomerCompanyName = customer.CompanyName,
                    Currency = euro.Code,
                    OrderDate = DateTime.Today,
                    OrderType = Order.OrderTypeNormal,
                    OrderLines = new List<OrderLine>
                    {
                        new OrderLine
                        {
                            ItemId = item.Id, ItemNumber = item.ArticleNumber, ItemName = itemName,
                            Price = item.Prices[0].Value, Discount = 0.90m, Quantity = 3,
                            Taxes = new List<OrderLineTax> { new OrderLineTax { Name = "VAT", Percent = 24m, ApplyToAmountOnly = true } }
                        }
                    }
                };
                Order totals = OrderHelper.CalculateTotalAmounts(null, order);

                // The lines are worked out in place on the order passed in; the order that comes
                // back carries the order's totals and rates.
                foreach (OrderLine line in order.OrderLines)
                {
                    Console.WriteLine("Line:      {0} x {1} at {2} - {3}, total per unit {4}",
                        line.Quantity, line.ItemName, line.Price, line.Discount, line.Total);
                }
                Console.WriteLine("Subtotal:  {0} {1}", totals.Subtotal, totals.Currency);
                Console.WriteLine("Discount:  {0} {1}", totals.DiscountTotal, totals.Currency);
                Console.WriteLine("{0} {1} %: {2} {3}", totals.Tax1Name, totals.Tax1Rate, totals.Tax1Total, totals.Currency);
                Console.WriteLine("Total:     {0} {1}", totals.Total, totals.Currency);
            }
            finally
            {
                if (contextCreated)
                {
                    ExecutionContext.Current.Dispose();
                }
            }
        }
    }
}
