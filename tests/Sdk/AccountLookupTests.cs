using System;
using System.Globalization;
using Selmevik.Stubs.AccountService;
using Selmevik.Billing.Core.Sdk.BusinessLogic;
using Xunit;
using static Selmevik.Tests.Common.WcfChannelTests;
using Stored = Selmevik.Billing.Core.Sdk.SelmevikAccountApi;

namespace Selmevik.Tests.Sdk
{
    /// <summary>
    /// Look-ups: AccountsHelper through AccountApiProxy and the cached channel of the sample
    /// configuration's endpoint, against the account service stand-in.
    /// </summary>
    public class AccountLookupTests
    {
        private readonly Stored.Account reseller, customer;
        private readonly Stored.AccountAddress address;

        public AccountLookupTests()
        {
            // The fixture adds records directly to this service object, while the look-ups go
            // through AccountsHelper.
            SelmevikAccountService service = AccountServiceHost.Shared(AccountServiceHost.DefaultAddress);
            string unique = Guid.NewGuid().ToString("N");
            // The country comes from the service's own GetCountryCode("SE"); the country test
            // expects code "SE" and tag "EU" from it.
            address = new Stored.AccountAddress
            {
                Id = Guid.NewGuid(), City = "Stockholm", Email = unique + "@example.com",
                Country = service.GetCountryCode("SE")
            };
            reseller = new Stored.Account { Id = Guid.NewGuid(), Name = "reseller-" + unique, ParentAccountId = AccountServiceHost.MasterAccountId };
            customer = new Stored.Account
            {
                Id = Guid.NewGuid(), Name = "customer-" + unique, ParentAccountId = reseller.Id, MainAddressId = address.Id
            };
            // The address, reseller and customer are added in this order, before any look-up runs.
            service.Add(address);
            service.Add(reseller);
            service.Add(customer);
        }

        [Fact]
        public void AccountsAreLookedUpByIdByNameWithTheirParentAndTheMasterAccount()
        {
            InContext(() =>
            {
                Assert.Equal(customer.Name, AccountsHelper.GetAccount(customer.Id).Name);
                Assert.Equal(customer.Id, AccountsHelper.GetAccount(customer.Name).Id);
                // An unknown id gives null rather than an exception, unlike GetCountry for an
                // unknown account.
                Assert.Null(AccountsHelper.GetAccount(Guid.NewGuid()));
                Assert.Equal(reseller.Id, AccountsHelper.GetParentAccount(customer.Id).Id);
                Assert.Equal(AccountServiceHost.MasterAccountId, AccountsHelper.GetMasterAccount().Id);
            });
        }

        [Fact]
        public void AddressAndCountryOfTheMainAddressAreLookedUp()
        {
            InContext(() =>
            {
                Assert.Equal(address.Email, AccountsHelper.GetAccountAddress(address.Id).Email);

                string code, tag;
                // The customer's country is reached through its MainAddressId, which points at the
                // address added in the constructor.
                AccountsHelper.GetCountry(customer.Id, out code, out tag);
                Assert.Equal("SE", code);
                Assert.Equal("EU", tag);
                // For an account that does not exist, GetCountry throws ApplicationException
                // instead of returning empty codes.
                Assert.Throws<ApplicationException>(() => AccountsHelper.GetCountry(Guid.NewGuid(), out code, out tag));
            });
        }

        [Fact]
        public void LanguageIsLookedUpByTheCulturesTwoLetterCode()
        {
            // en-GB has the two-letter code "en", which is expected to resolve to the language
            // named "English".
            InContext(() => Assert.Equal("English", AccountsHelper.GetLanguageByCultureInfo(new CultureInfo("en-GB")).Name));
        }
    }
}
