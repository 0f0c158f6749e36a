// Stand-in for the Selmevik account service, the WCF service behind ISelmevikAccountApi. It holds
// accounts, their addresses, countries, languages and the users signed in to accounts in memory.
// The look-ups the billing Sdk makes are answered from that data; the other operations are
// refused with a FaultInformation fault.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Selmevik.Billing.Core.Sdk.SelmevikAccountApi;

namespace Selmevik.Stubs.AccountService
{
    /// <summary>
    /// One instance answers every call and calls may run at once, so each read and write of the
    /// account, address, country, language and user collections goes through the one sync lock;
    /// Find takes no lock and is only called with it held. Accounts and addresses are keyed by id,
    /// so adding one with an existing id replaces it, while countries and languages are appended
    /// and a look-up by code returns the first match, ignoring case. IsSubaccount follows parent
    /// ids for at most as many steps as there are accounts, so a cycle of parents ends in false,
    /// and an empty parent id never gives true.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class SelmevikAccountService : ISelmevikAccountApi
    {
        private readonly object sync = new object();
        private readonly Dictionary<Guid, Account> accounts = new Dictionary<Guid, Account>();
        private readonly Dictionary<Guid, AccountAddress> addresses = new Dictionary<Guid, AccountAddress>();
        private readonly List<Country> countries = new List<Country>();
        private readonly List<Language> languages = new List<Language>();
        private readonly Dictionary<string, Guid> users = new Dictionary<string, Guid>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The id of the account that GetMasterAccount returns.
        /// </summary>
        public Guid MasterAccountId { get; set; }

        public void Add(Account account)
        {
            lock (sync) accounts[account.Id] = account;
        }

        public void Add(AccountAddress address)
        {
            lock (sync) addresses[address.Id] = address;
        }

        public void Add(Country country)
        {
            lock (sync) countries.Add(country);
        }

        public void Add(Language language)
        {
            lock (sync) languages.Add(language);
        }

        /// <summary>
        /// Signs the user in to the account: GetAccountForUser returns it for the username.
        /// </summary>
        public void AddUser(string username, Guid accountId)
        {
            lock (sync) users[username] = accountId;
        }

        public string Echo(string message)
        {
            return message;
        }

        public Account GetParentAccount(Guid accountId)
        {
            lock (sync)
            {
                Account account = Find(accountId);
                return account == null ? null : Find(account.ParentAccountId);
            }
        }

        public Account GetAccountById(Guid accountId)
        {
            lock (sync) return Find(accountId);
        }

        public Account[] GetAccounts(Guid[] accountIds)
        {
            lock (sync) return accountIds.Select(Find).Where(a => a != null).ToArray();
        }

        public Account GetAccountByName(string accountName)
        {
            lock (sync) return accounts.Values.FirstOrDefault(a => string.Equals(a.Name, accountName, StringComparison.OrdinalIgnoreCase));
        }

        public Account GetAccountForUser(string username)
        {
            Guid accountId;
            lock (sync) return username != null && users.TryGetValue(username, out accountId) ? Find(accountId) : null;
        }

        public Account GetMasterAccount()
        {
            lock (sync) return Find(MasterAccountId);
        }

        /// <summary>
        /// True when the parent account is found among the ancestors of the subaccount.
        /// </summary>
        public bool IsSubaccount(Guid parentAccountId, Guid subaccountId)
        {
            lock (sync)
            {
                Account account = Find(subaccountId);
                for (int depth = 0; account != null && depth < accounts.Count; depth++)
                {
                    if (account.ParentAccountId == parentAccountId && parentAccountId != Guid.Empty)
                    {
                        return true;
                    }
                    account = Find(account.ParentAccountId);
                }
                return false;
            }
        }

        public Language GetLanguageByCode(string code)
        {
            lock (sync) return languages.FirstOrDefault(l => string.Equals(l.Code, code, StringComparison.OrdinalIgnoreCase));
        }

        public Country GetCountryCode(string countryCode)
        {
            lock (sync) return countries.FirstOrDefault(c => string.Equals(c.Code, countryCode, StringComparison.OrdinalIgnoreCase));
        }

        public AccountAddress GetAccountAddressById(Guid accountAddressId)
        {
            AccountAddress address;
            lock (sync) return addresses.TryGetValue(accountAddressId, out address) ? address : null;
        }

        private Account Find(Guid accountId)
        {
            Account account;
            return accounts.TryGetValue(accountId, out account) ? account : null;
        }

        private static FaultException<FaultInformation> Refused(string operation)
        {
            return new FaultException<FaultInformation>(
                new FaultInformation { Message = operation + " is not offered by the account service stand-in." },
                new FaultReason(operation + " is not offered by the account service stand-in."));
        }

        #region Operations the stand-in refuses

        public Account[] GetAccountsByCompanyNumber(string companyNumber) { throw Refused("GetAccountsByCompanyNumber"); }
        public Account GetAccountForUserWithDetails(out Language language, out int subaccountsCount, string username) { throw Refused("GetAccountForUserWithDetails"); }
        public UsersAccounts[] GetAccountsForUsers(string[] usernames) { throw Refused("GetAccountsForUsers"); }
        public Account[] SearchSubAccounts(out int total, int pageIndex, int pageSize, string searchPattern, string[] allowedTypes, string[] allowedStatuses, string[] sortColumns, string sortingDirection, Guid accountId, bool includeAccount) { throw Refused("SearchSubAccounts"); }
        public bool CheckIfSubAccountExists(Guid parentAccountId, string givenAccount) { throw Refused("CheckIfSubAccountExists"); }
        public Account[] SearchSubResellers(out int total, int pageIndex, int pageSize, string searchPattern, string[] allowedStatuses, string[] sortColumns, string sortingDirection, bool recursive, Guid accountId, bool includeAccount) { throw Refused("SearchSubResellers"); }
        public void UpdateAccount(Account account) { throw Refused("UpdateAccount"); }
        public string[] ListUsers(Guid accountId) { throw Refused("ListUsers"); }
        public Language[] GetAllLanguages() { throw Refused("GetAllLanguages"); }
        public Language GetLanguageById(Guid languageId) { throw Refused("GetLanguageById"); }
        public Language GetDefaultLanguage() { throw Refused("GetDefaultLanguage"); }
        public Guid AddAccountWithLoginAndAddresses(Account account, Login login, string password, string[] roles, AccountAddress mainAccountAddress, AccountAddress shippingAccountAddress, AccountAddress billingAccountAddress) { throw Refused("AddAccountWithLoginAndAddresses"); }
        public void AddUser(string username, string password, string[] roles, AccountAddress address, Guid accountId) { throw Refused("AddUser"); }
        public void RemoveUser(string username) { throw Refused("RemoveUser"); }
        public SelmevikUser GetByUsername(string username) { throw Refused("GetByUsername"); }
        public Country[] GetAllCountries() { throw Refused("GetAllCountries"); }
        public Country GetCountry(Guid countryId) { throw Refused("GetCountry"); }
        public void UpdateAccountAddresses(Guid accountId, AccountAddress mainAccountAddress, AccountAddress shippingAccountAddress, AccountAddress billingAccountAddress) { throw Refused("UpdateAccountAddresses"); }
        public void UpdateUser(string username, string newPassword, string[] newRoles, Dictionary<string, string> loginData, Guid accountId) { throw Refused("UpdateUser"); }
        public void UpdateUserLogin(string username, string newUsername, string newPassword, string[] newRoles, Dictionary<string, string> loginData, Guid accountId) { throw Refused("UpdateUserLogin"); }
        public SelmevikUser[] SearchUsers(out int total, int pageIndex, int pageSize, string searchPattern, string sortProperty, string sortingDirection, string[] allowedRoles, Guid accountId, bool isAdministrator) { throw Refused("SearchUsers"); }
        public void BulkUpdateStatuses(Guid[] accountGuids, string newStatus) { throw Refused("BulkUpdateStatuses"); }
        public Language GetLanguage(string username) { throw Refused("GetLanguage"); }
        public void ChangeStatus(Guid accountGuid, string newStatus) { throw Refused("ChangeStatus"); }
        public Dictionary<string, VersionInfo> GetVersionInfo() { throw Refused("GetVersionInfo"); }

        #endregion
    }
}
