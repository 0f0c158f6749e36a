/*
 * Creates an item with names in two languages, a price, and a counter type with one range, then
 * reads and updates it through ItemHelper inside SDK contexts. The checks confirm that each text
 * is kept per language and per object. A name is read in the language asked for, or in the default
 * language when none is given, and a language with no text gives a null name. The second test
 * needs no database: it checks the prorate coefficient as the elapsed share of a renewal period,
 * and the length in days of month, day and year periods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Selmevik.Billing.Core.DataLayer.Entities;
using Selmevik.Billing.Core.Sdk.BusinessLogic;
using Selmevik.Billing.Core.Sdk.BusinessObjects;
using Selmevik.Billing.Core.Sdk.SelmevikAccountApi;
using Xunit;
using Selmevik.Tests.DataLayer;

namespace Selmevik.Tests.Sdk
{
    /// <summary>
    /// ItemHelper creates and updates items with their prices and texts, reads them in a
    /// language (the ItemFilter), and computes renewal periods and prorate coefficients.
    /// </summary>
    public class ItemTests
    {
        [Fact]
        public void ItemIsCreatedReadInItsLanguagesAndUpdated()
        {
            // The master account (the fallback of the current user) reads in its default language.
            Guid english = TestSupport.Start().GetMasterAccount().DefaultLanguageId, finnish = Guid.NewGuid();
            string unique = Guid.NewGuid().ToString("N");
            // The currency code is random, and the price refers to this currency by id.
            var currency = new CurrencyData(unique, "€") { IsActive = true };
            Database.Save(currency);
            var item = new Item
            {
                ArticleNumber = "art-" + unique, Category = "Hosting", Recurring = true, RenewalPeriod = 1, RenewalPeriodUnit = "Month",
                MultilanguageNames = new Dictionary<Guid, string> { { english, "Hosting " + unique }, { finnish, "Palvelin " + unique } },
                Prices = new List<ItemPrice> { new ItemPrice("Monthly", 9.90m) { CurrencyId = currency.Id } },
                CounterTypes = new List<CounterType> { new CounterType { CounterId = "disk", UnitValue = 1m,
                    MultilanguageNames = new Dictionary<Guid, string> { { english, "Disk" } },
                    Ranges = new List<CounterRange> { new CounterRange { UpperMargin = 10m, MultilanguageNames = new Dictionary<Guid, string> { { english, "Small" } } } } } }
            };

            // The account passed in makes english the default language; the finnish name is stored
            // beside it.
            Item created = TestSupport.InSdkContext(() => ItemHelper.CreateItem(item, new Account { DefaultLanguageId = english }));
            Assert.Equal("Hosting " + unique, created.MultilanguageNames[english]);
            Assert.Equal("Palvelin " + unique, created.MultilanguageNames[finnish]);
            Assert.Equal(currency.Id, Assert.Single(created.Prices).CurrencyId);

            TestSupport.InSdkContext(() =>
            {
                Assert.Equal("Palvelin " + unique, ItemHelper.GetItem(created.Id, finnish).Name);
                Assert.Equal("Hosting " + unique, ItemHelper.GetItem(created.Id).Name);
                // A language with no stored text gives a null name rather than the text of another
                // language.
                Assert.Null(ItemHelper.GetItem(created.Id, Guid.NewGuid()).Name);
                Assert.Equal(created.Id, ItemHelper.GetItemByArticleNumber("art-" + unique, english).Id);
                // Unknown ids in the list are skipped without error, so only the one real item
                // comes back.
                Assert.Equal(created.Id, Assert.Single(ItemHelper.GetItems(new List<Guid> { created.Id, Guid.NewGuid() }, english)).Id);
                // Without a language argument, an unknown article number still throws an
                // ArgumentException.
                Assert.Throws<ArgumentException>(() => ItemHelper.GetItemByArticleNumber("no-art-" + unique));
            });

            created.ArticleNumber = "renamed-" + unique;
            created.MultilanguageNames[english] = "Renamed " + unique;
            // Changes the existing price in place, so the update keeps a single price row.
            created.Prices[0].Value = 12m;
            // A new counter type put before the stored one keeps each one's texts on its own id.
            created.CounterTypes.Insert(0, new CounterType { CounterId = "cpu", UnitValue = 1m, MultilanguageNames = new Dictionary<Guid, string> { { english, "Cpu" } } });
            // One UpdateItem call stores the new article number, name, price and counter types
            // together.
            TestSupport.InSdkContext(() => ItemHelper.UpdateItem(created));

            // Reads the item back with its texts in every language, so the finnish name that was
            // not changed can be checked too.
            Item updated = TestSupport.InSdkContext(() => ItemHelper.GetItemByIdWithInternationals(created.Id, english));
            Assert.Equal("Renamed " + unique, updated.Name);
            Assert.Equal("renamed-" + unique, updated.ArticleNumber);
            Assert.Equal(12m, Assert.Single(updated.Prices).Value);
            Assert.Equal("Palvelin " + unique, updated.MultilanguageNames[finnish]);
            // Sorted by counter id, because the stored order of counter types is not relied on.
            Assert.Equal(new[] { "Cpu", "Disk" }, updated.CounterTypes.OrderBy(c => c.CounterId).Select(c => c.MultilanguageNames[english]));
            Assert.Equal("Small", updated.CounterTypes.Single(c => c.CounterId == "disk").Ranges.Single().MultilanguageNames[english]);
        }

        [Fact]
        public void ProrateCoefficientIsTheShareOfTheRenewalPeriod()
        {
            // 15 elapsed days of a 31-day month give 15/31. A renewal period of 0 gives a
            // coefficient of 1, the full amount.
            Assert.Equal(15m / 31m, ItemHelper.CalculateProrateCoeficient(new DateTime(2024, 1, 1), new DateTime(2024, 1, 16), 1, "Month"));
            Assert.Equal(1m, ItemHelper.CalculateProrateCoeficient(new DateTime(2024, 1, 1), new DateTime(2024, 1, 16), 0, "Month"));
            // A month from 31 January ends on the last day of February.
            Assert.Equal(TimeSpan.FromDays(29), ItemHelper.GetRenewalPeriod(new DateTime(2024, 1, 31), 1, "Month"));
            // A period in days is simply that many days long.
            Assert.Equal(TimeSpan.FromDays(14), ItemHelper.GetRenewalPeriod(new DateTime(2024, 1, 31), 14, "Day"));
            // One year from the start of a leap year is 366 days.
            Assert.Equal(TimeSpan.FromDays(366), ItemHelper.GetRenewalPeriod(new DateTime(2024, 1, 1), 1, "Year"));
        }
    }
}
