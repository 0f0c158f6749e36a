using System;
using System.ServiceModel;
using Selmevik.Common;
using Selmevik.Billing.Core.Sdk.SelmevikAccountApi;
using VersionInfo = Selmevik.Billing.Core.Sdk.SelmevikAccountApi.VersionInfo;

namespace Selmevik.Billing.Core.Sdk.ServiceProxies
{
    /// <summary>
    /// This is purely a thin proxy wrapper for channel management.
    /// It is used to add channel management functionality (see e.g. GetChannel method).
    /// Channels are reused for all the consequent calls by the same application.
    /// </summary>
    public class AccountApiProxy : ISelmevikAccountApiProxy
    {
        /// <summary>
        /// Name of the binding used to reach the account service.
        /// </summary>
        private const string AccountApiBindingName = "WSFederationHttpBinding_ISelmevikAccountApi";

        /// <summary>
        /// Indicates whether to use Identity module when calling the service.
        /// When the identity is propaged, identity delegation is used to obtain
        /// correct client identity (token) to call the service instead of
        /// the service account identity.
        /// </summary>
        private const bool UseIdentityDelegation = false;

        /// <summary>
        /// Echoes back the message that was sent to the service.
        /// </summary>
        /// <param name="message">Message sent to the service</param>
        /// <returns>Echoed message</returns>
        public String Echo(String message)
        {
            // Channels come from a shared cache, so this proxy holds no connection state of its
            // own.
            ISelmevikAccountApi channel = GetAccountApiChannel();

            try
            {
                return channel.Echo(message);
            }
            catch (Exception ex)
            {
                // HandleException is expected to throw a converted exception; the rethrow below
                // keeps the original exception propagating if it ever returns normally.
                HandleException(ex);

                // Handle exception will regenerate the exception, but
                // in case someone removes it we want the code to throw exception.
                throw;
            }
        }

        /// <summary>
        /// Gets the parent account for the account with given id.
        /// </summary>
        /// <param name="accountId">Account id</param>
        /// <returns>Account object or empty Guid if account doesn't have a parent</returns>
        public Account GetParentAccount(Guid accountId)
        {
            ISelmevikAccountApi channel = GetAccountApiChannel();

            try
            {
                return channel.GetParentAccount(accountId);
            }
            catch (Exception ex)
            {
                HandleException(ex);
                throw;
            }
        }


        /// <summary>
        /// Returns the account with the given ID.
        /// </summary>
        /// <param name="accountId">ID of account to get</param>
        /// <returns>Account object or null</returns>
        public Account GetAccountById(Guid accountId)
        {
            ISelmevikAccountApi channel = GetAccountApiChannel();

            try
            {
                return channel.GetAccountById(accountId);
            }
            catch (Exception ex)
            {
                HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the accounts with the given IDs.
        /// </summary>
        /// <param name="accountIds">Accounts to get</param>
        /// <returns>Account objects</returns>
        public Account[] GetAccounts(Guid[] accountIds)
        {
            ISelmevikAccountApi channel = GetAccountApiChannel();

            try
            {
                return channel.GetAccounts(accountIds);
            }
            catch (Exception ex)
            {
                HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the account with the given name.
        /// </summary>
        /// <param name="accountName">Account name of the account to get</param>
        /// <returns>Account object or null</returns>
        public Account GetAccountByName(string accountName)
        {
            ISelmevikAccountApi channel = GetAccountApiChannel();

            try
            {
                return channel.GetAccountByName(accountName);
            }
            catch (Exception ex)
            {
                HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// Gets the accounts with the given company number.
        /// </summary>
        /// <param name="companyNumber">Account company number</param>
        /// <returns>Account objects</returns>
        public Account[] GetAccountsByCompanyNumber(string companyNumber)
        {
            ISelmevikAccountApi channel = GetAccountApiChannel();

            try
            {
                return channel.GetAccountsByCompanyNumber(companyNumber);
            }
            catch (Exception ex)
            {
                HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// Gets the account for a given username
        /// </summary>
        /// <param name="username">Username of the account to get</param>
        /// <returns>Account object or null</returns>
        public Account GetAccountForUser(string username)
        {
            ISelmevikAccountApi channel = GetAccountApiChannel();

            try
            {
                return channel.GetAccountForUser(username);
            }
            catch (Exception ex)
            {
                HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// Gets the account and additional account details for a given Selmevik user.
        /// </summary>
        /// <param name="language">Language</param>
        /// <param name="subaccountsCount">Subaccounts count</param>
        /// <param name="username">Username</param>
        /// <returns>Account object or null</returns>
        public Account GetAccountForUserWithDetails(out Language language, out int subaccountsCount, string username)
        {
            ISelmevikAccountApi channel = GetAccountApiChannel();

            try
            {
                return channel.GetAccountForUserWithDetails(out language, out subaccountsCount, username);
            }
            catch (Exception ex)
            {
                HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// Gets the accounts for a given usernames
        /// </summary>
        /// <param name="usernames">Usernames</param>
        /// <returns>List of users and corresponding accounts</returns>
        public UsersAccounts[] GetAccountsForUsers(string[] usernames)
        {
            ISelmevikAccountApi channel = GetAccountApiChannel();

            try
            {
                return channel.GetAccountsForUsers(usernames);
            }
            catch (Exception ex)
            {
                HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// Gets the account which is defined in the DB as the Master account.
        /// </summary>
        /// <returns>Account object.</returns>
        public Account GetMasterAccount()
        {
            ISelmevikAccountApi channel = GetAccountApiChannel();

            try
            {
                return channel.GetMasterAccount();
            }
            catch (Exception ex)
            {
                HandleException(ex);
                throw;
            }
        }
        /// <summary>
        /// Searches the sub accounts trough DB
        /// </summary>
        /// <param name="total">Total accounts found in DB</param>
        /// <param name="pageIndex">Index of the requested page</param>
        /// <param name="pageSize">Size of the requested page</param>
        /// <param name="searchPattern">Pattern to search</param>
        /// <param name="allowedTypes">Allowed types of the accounts, e.g: Customer, Reseller</param>
        /// <param name="allowedStatuses">Allowed statuses of the accounts, e.g: Active, Disabled</param>
        /// <param name="sortColumns">Sort columns</param>
        /// <param name="sortingDirection">Order in which the list will be sorted</param>
        /// <param name="accountId">Account ID</param>
        /// <param name="includeAccount">Include account</param>
        /// <returns>Accounts on requested page</returns>
        public Account[] SearchSubAccounts(out int total, int pageIndex, int pageSize, string searchPattern, string[] allowedTypes,
            string[] allowedStatuses, string[] sortColumns, string sortingDirection, Guid accountId, bool includeAccount)
        {
            ISelmevikAccountApi channel = GetAccountApiChannel();

            try
            {
                return channel.SearchSubAccounts(out total, pageIndex, pageSize, searchPattern, allowedTypes,
                     allowedStatuses, sortColumns, sortingDirection, accountId, includeAccount);
            }
            catch (Exception ex)
            {
                HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// Checks the given account to se if it is a sub account under the given parent account.
        /// </summary>
        /// <param name="parentAccountId">ID of parent account</param>
        /// <param name="givenAccount">Checks if this account is a sub.</param>
        /// <returns>True if the given account is a sub account of the given parent, false otherwise.</returns>
        public bool CheckIfSubAccountExists(Guid parentAccountId, string givenAccount)
        {
            ISelmevikAccountApi channel = GetAccountApiChannel();

            try
            {
                return channel.CheckIfSubAccountExists(parentAccountId, givenAccount);
            }
            catch (Exception ex)
            {
                HandleException(ex);
                throw;
            }
        }
        /// <summary>
        /// Searches the sub resellers trough DB
        /// </summary>
        /// <param name="total">Total accounts found in DB</param>
        /// <param name="pageIndex">Index of the requested page</param>
        /// <param name="pageSize">Size of the requested page</param>
        /// <param name="searchPattern">Pattern to search</param>
        /// <param name="allowedStatuses">Allowed statuses of the accounts, e.g: Active, Disabled</param>
        /// <param name="sortColumns">Sort columns</param>
        /// <param name="sortingDirection">Order in which the list will be sorted</param>
        /// <param name="recursive">Whether to load subaccounts or not</param>
        /// <param name="accountId">Account ID</param>
        /// <param name="includeAccount">Include account</param>
        /// <returns>Accounts on requested page</returns>
        public Account[] SearchSubResellers(out int total, int pageIndex, int pageSize, string searchPattern,
            string[] allowedStatuses, string[] sortColumns, string sortingDirection, bool recursive, Guid accountId, bool includeAccount)
        {
            ISelmevikAccountApi channel = GetAccountApiChannel();

            try
            {
                return channel.SearchSubResellers(out total, pageIndex, pageSize, searchPattern, allowedStatuses,
                    sortColumns, sortingDirection, recursive, accountId, includeAccount);
            }
            catch (Exception ex)
            {
                HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns if an account id of a subaccount or not
        /// of a specified parent account
        /// </summary>
        /// <param name="parentAccountId">Account id of the parent account</param>
        /// <param name="subaccountId">Subaccount id to check</param>
        /// <returns>True if the provided subaccount id is a subaccount of the specified
        /// parent account</returns>
        public bool IsSubaccount(Guid parentAccountId, Guid subaccountId)
        {
            ISelmevikAccountApi channel = GetAccountApiChannel();

            try
            {
                return channel.IsSubaccount(parentAccountId, subaccountId);
            }
            catch (Exception ex)
            {
                HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// Updates the details and roles of the account.
        /// </summary>
        /// <param name="account">Account to modify</param>
        public void UpdateAccount(Account account)
        {
            ISelmevikAccountApi channel = GetAccountApiChannel();

            try
            {
                 channel.UpdateAccount(account);
            }
            catch (Exception ex)
            {
                HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// Lists users that have specified account
        /// </summary>
        /// <param name="accountId">Account unique identifier</param>
        /// <returns>List of users</returns>
        public String[] ListUsers(Guid accountId)
        {
            ISelmevikAccountApi channel = GetAccountApiChannel();

            try
            {
                return channel.ListUsers(accountId);
            }
            catch (Exception ex)
            {
                HandleException(ex);
                throw;
            }
        }


        /// <summary>
        /// Returns a list of all the available languages.
        /// </summary>
        /// <returns>List of all the available languages</returns>
        public Language[] GetAllLanguages()
        {
            ISelmevikAccountApi channel = GetAccountApiChannel();

            try
            {
                return channel.GetAllLanguages();
            }
            catch (Exception ex)
            {
                HandleException(ex);
                throw;
            }
        }



        /// <summary>
        /// Returns Language from the given ID.
        /// </summary>
        /// <param name="languageId">Language identification number.</param>
        /// <returns>Language object, or null</returns>
        public Language GetLanguageById(Guid languageId)
        {
            ISelmevikAccountApi channel = GetAccountApiChannel();

            try
            {
                return channel.GetLanguageById(languageId);
            }
            catch (Exception ex)
            {
                HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns Language from the given language code.
        /// </summary>
        /// <param name="code">Language code</param>
        /// <returns>Language object, or null</returns>
        public Language GetLanguageByCode(string code)
        {
            ISelmevikAccountApi channel = GetAccountApiChannel();

            try
            {
                return channel.GetLanguageByCode(code);
            }
            catch (Exception ex)
            {
                HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// Get the default language.
        /// </summary>
        /// <returns>Default language</returns>
        public Language GetDefaultLanguage()
        {
            ISelmevikAccountApi channel = GetAccountApiChannel();

            try
            {
                return channel.GetDefaultLanguage();
            }
            catch (Exception ex)
            {
                HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// Add an Account with accompanying information. 
        /// </summary>
        /// <param name="account">Account to add</param>
        /// <param name="login">Login information for account</param>
        /// <param name="roles">Roles to add to the specific account</param>
        /// <param name="mainAccountAddress">Main account address</param>
        /// <param name="shippingAccountAddress">Shipping account address</param>
        /// <param name="billingAccountAddress">Billing account address</param>
        /// <returns>Structure containing either a valid Account ID or a list of error messages given</returns>
        public Guid AddAccountWithLoginAndAddresses(
            Account account, 
            Login login,
            string password,
            String[] roles, 
            AccountAddress mainAccountAddress,
            AccountAddress shippingAccountAddress,
            AccountAddress billingAccountAddress)
        {
            ISelmevikAccountApi channel = GetAccountApiChannel();

            try
            {
                return channel.AddAccountWithLoginAndAddresses(account, login, password, roles, mainAccountAddress, shippingAccountAddress, billingAccountAddress);
            }
            catch (Exception ex)
            {
                HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// Add a user to an Account. 
        /// </summary>
        /// <param name="username">Username</param>
        /// <param name="password">Password</param>
        /// <param name="roles">Roles</param>
        /// <param name="address">Address</param>
        /// <param name="accountId">Account unique identifier</param>
        public void AddUser(String username, String password, String[] roles, AccountAddress address, Guid accountId)
        {
            ISelmevikAccountApi channel = GetAccountApiChannel();

            try
            {
                channel.AddUser(username, password, roles, address, accountId);
            }
            catch (Exception ex)
            {
                HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// Removes user.
        /// </summary>
        /// <param name="username">Username</param>
        public void RemoveUser(String username)
        {
            ISelmevikAccountApi channel = GetAccountApiChannel();

            try
            {
                channel.RemoveUser(username);
            }
            catch (Exception ex)
            {
                HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns a user based on its username
        /// </summary>
        /// <param name="username">Username</param>
        /// <returns>Selmevik user that corresponds to a given username</returns>
        public SelmevikUser GetByUsername(String username)
        {
            ISelmevikAccountApi channel = GetAccountApiChannel();

            try
            {
                return channel.GetByUsername(username);
            }
            catch (Exception ex)
            {
                HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns all countries
        /// </summary>
        /// <returns>List of countries</returns>
        public Country[] GetAllCountries()
        {
            ISelmevikAccountApi channel = GetAccountApiChannel();

            try
            {
                return channel.GetAllCountries();
            }
            catch (Exception ex)
            {
                HandleException(ex);
                throw;
            }
        }


        /// <summary>
        /// Returns a Contry object from the given country code.
        /// </summary>
        /// <param name="countryCode">Country code</param>
        /// <returns>Contry object</returns>
        public Country GetCountryCode(string countryCode)
        {
            ISelmevikAccountApi channel = GetAccountApiChannel();

            try
            {
                return channel.GetCountryCode(countryCode);
            }
            catch (Exception ex)
            {
                HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns Country from the given ID
        /// </summary>
        /// <param name="countryId">Country ID</param>
        /// <returns>Country</returns>
        public Country GetCountry(Guid countryId)
        {
            ISelmevikAccountApi channel = GetAccountApiChannel();

            try
            {
                return channel.GetCountry(countryId);
            }
            catch (Exception ex)
            {
                HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// Gets the account address by ID.
        /// </summary>
        /// <param name="accountAddressId">ID of account address to get</param>
        /// <returns>AccountAddress object or null.</returns>
        public AccountAddress GetAccountAddressById(Guid accountAddressId)
        {
            ISelmevikAccountApi channel = GetAccountApiChannel();

            try
            {
                return channel.GetAccountAddressById(accountAddressId);
            }
            catch (Exception ex)
            {
                HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// Update the Account's address. If billing or shipping address is not available, send null.
        /// </summary>
        /// <param name="accountId">Account ID</param>
        /// <param name="mainAccountAddress">Main account address</param>
        /// <param name="shippingAccountAddress">Shipping account address</param>
        /// <param name="billingAccountAddress">Billing account address</param>
        public void UpdateAccountAddresses(Guid accountId, AccountAddress mainAccountAddress, AccountAddress shippingAccountAddress, AccountAddress billingAccountAddress)
        {
            ISelmevikAccountApi channel = GetAccountApiChannel();

            try
            {
                channel.UpdateAccountAddresses(accountId, mainAccountAddress, shippingAccountAddress, billingAccountAddress);
            }
            catch (Exception ex)
            {
                HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// Updates user.
        /// </summary>
        /// <param name="username">Username</param>
        /// <param name="newPassword">New password</param>
        /// <param name="newRoles">New roles</param>
        /// <param name="loginData">The login data to modify</param>
        /// <param name="accountId">For which account id this user should be connected - if this value is null -> use the user's account id - maybe it is changed at login page</param>
        public void UpdateUser(String username, String newPassword, String[] newRoles, System.Collections.Generic.Dictionary<String, String> loginData, Guid accountId)
        {
            ISelmevikAccountApi channel = GetAccountApiChannel();

            try
            {
                channel.UpdateUser(username, newPassword, newRoles, loginData, accountId);
            }
            catch (Exception ex)
            {
                HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// Updates user.
        /// </summary>
        /// <param name="username">Username</param>
        /// <param name="newUsername">New username</param>
        /// <param name="newPassword">New password</param>
        /// <param name="newRoles">New roles</param>
        /// <param name="loginData">The login data to modify</param>
        /// <param name="accountId">For which account id this user should be connected - if this value is null -> use the user's account id - maybe it is changed at login page</param>
        public void UpdateUserLogin(String username, String newUsername, String newPassword, String[] newRoles, System.Collections.Generic.Dictionary<String, String> loginData, Guid accountId)
        {
            ISelmevikAccountApi channel = GetAccountApiChannel();

            try
            {
                channel.UpdateUserLogin(username, newUsername, newPassword, newRoles, loginData, accountId);
            }
            catch (Exception ex)
            {
                HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// Searches users
        /// </summary>
        /// <param name="total">Total users found in DB</param>
        /// <param name="pageIndex">Index of the requested page</param>
        /// <param name="pageSize">Size of the requested page</param>
        /// <param name="searchPattern">Search pattern</param>
        /// <param name="sortProperty">Properties to sort by</param>
        /// <param name="sortingDirection">Order in which the list will be sorted</param>
        /// <param name="allowedRoles">List of allowed roles that are to be searched for</param>
        /// <param name="accountId">The account ID to search users for.</param>
        /// <param name="isAdministrator">Whether the performing account is administrator</param>
        /// <returns>Users on requested page</returns>
        public SelmevikUser[] SearchUsers(out int total, int pageIndex, int pageSize, string searchPattern, string sortProperty, string sortingDirection, string[] allowedRoles, Guid accountId, bool isAdministrator)
        {
            ISelmevikAccountApi channel = GetAccountApiChannel();

            try
            {
                return channel.SearchUsers(out total, pageIndex, pageSize, searchPattern, sortProperty, sortingDirection, allowedRoles, accountId, isAdministrator);
            }
            catch (Exception ex)
            {
                HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// Changes the status of the account
        /// </summary>
        /// <param name="accountGuids">List of the account's GUIDs</param>
        /// <param name="newStatus">New status (Disabled, Active, Deleted)</param>
        public void BulkUpdateStatuses(Guid[] accountGuids, string newStatus)
        {
            ISelmevikAccountApi channel = GetAccountApiChannel();

            try
            {
                channel.BulkUpdateStatuses(accountGuids, newStatus);
            }
            catch (Exception ex)
            {
                HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// Gets user languag.
        /// </summary>
        /// <param name="username">Username</param>
        /// <returns>Language</returns>
        public Language GetLanguage(String username)
        {
            ISelmevikAccountApi channel = GetAccountApiChannel();

            try
            {
                return channel.GetLanguage(username);
            }
            catch (Exception ex)
            {
                HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// Changes the status of the account
        /// </summary>
        /// <param name="accountGuid">Account's GUID</param>
        /// <param name="newStatus">New status (Disabled, Active, Deleted)</param>
        public void ChangeStatus(Guid accountGuid, string newStatus)
        {
            ISelmevikAccountApi channel = GetAccountApiChannel();

            try
            {
                channel.ChangeStatus(accountGuid, newStatus);
            }
            catch (Exception ex)
            {
                HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns version information about service.
        /// </summary>
        /// <returns>
        /// Dictionary of (assembly name, version info) corresponding to the
        /// service's AssemblyInfo.cs file.
        /// </returns>
        public System.Collections.Generic.Dictionary<string, VersionInfo> GetVersionInfo()
        {
            ISelmevikAccountApi channel = GetAccountApiChannel();

            try
            {
                return channel.GetVersionInfo();
            }
            catch (Exception ex)
            {
                HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// Proxy related code.
        /// </summary>
        #region Proxy

        /// <summary>
        /// Performs disposing related logic.
        /// This method has no real implementation, since we are relying
        /// on channel manager for maintaining the channels. However, this
        /// method must exist to satisfy IDisposable implementation - which
        /// is useful to have so the clients can use using statement with
        /// the proxy.
        /// </summary>
        public void Dispose()
        {
        }


        /// <summary>
        /// This methods throws Selmevik exceptions for communication or service execution related faults.
        /// </summary>
        /// <param name="ex">Exception that occured</param>
        static void HandleException(Exception ex)
        {
            // Communication and service faults are converted by the channel cache, which can also
            // act on the cached channel for this contract.
            WcfChannelCache.Instance.HandleException<ISelmevikAccountApi>(ex);
        }


        /// <summary>
        /// Returns the new ready to use channel to the service.
        /// </summary>
        /// <returns>Channel to the service</returns>
        static ISelmevikAccountApi GetAccountApiChannel()
        {
            // If channel doesn't exist
            // create the channel
            // cache the channel
            // open it, etc...
            return WcfChannelCache.Instance.GetChannel<ISelmevikAccountApi>(AccountApiBindingName, UseIdentityDelegation);
        }
        #endregion Proxy
    }
}
