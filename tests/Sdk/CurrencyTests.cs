/*
 * Saves an active and an inactive currency with random codes, plus an account whose default
 * currency is the active one, then checks each CurrencyHelper look-up against them. The random
 * codes keep these rows apart from any other rows in the same database, so the list checks use
 * Contains and DoesNotContain rather than counts.
 */
using System;
using System.Linq;
using Selmevik.Billing.Core.DataLayer.Entities;
using Selmevik.Billing.Core.Sdk.BusinessLogic;
using Xunit;
using Selmevik.Tests.DataLayer;

namespace Selmevik.Tests.Sdk
{
    /// <summary>
    /// CurrencyHelper reads currencies by id and code, lists them (all or the active ones) and
    /// gives an account's default currency.
    /// </summary>
    public class CurrencyTests
    {
        [Fact]
        public void CurrenciesAreReadByIdCodeListAndAccountDefault()
        {
            // Creates the tables before anything is saved, since this test runs no other setup
            // first.
            Selmevik.Tests.DataLayer.Database.EnsureSchema();
            var active = new CurrencyData(Guid.NewGuid().ToString("N"), "€") { Name = "Active", IsActive = true };
            var inactive = new CurrencyData(Guid.NewGuid().ToString("N"), "¤") { Name = "Inactive", IsActive = false };
            var account = new AccountDetailsData { AccountId = Guid.NewGuid(), DefaultCurrency = active, StatusUntil = DateTime.Today };
            Database.Save(active, inactive, account);

            Assert.Equal(active.Code, CurrencyHelper.GetCurrency(active.Id).Code);
            Assert.Equal(inactive.Id, CurrencyHelper.GetCurrencyByCode(inactive.Code).Id);
            Assert.Equal("€", CurrencyHelper.GetAccountDefaultCurrency(account.AccountId).Symbol);

            // GetCurrencies(true) lists only active currencies and GetCurrencies(false) lists all
            // of them, so the inactive code appears only in the second list.
            var activeCodes = CurrencyHelper.GetCurrencies(true).Select(c => c.Code).ToList();
            Assert.Contains(active.Code, activeCodes);
            Assert.DoesNotContain(inactive.Code, activeCodes);
            Assert.Contains(inactive.Code, CurrencyHelper.GetCurrencies(false).Select(c => c.Code));

            // A code that no currency has is rejected with an ArgumentException rather than
            // returned as null.
            Assert.Throws<ArgumentException>(() => CurrencyHelper.GetCurrencyByCode("no-" + active.Code));
        }
    }
}
