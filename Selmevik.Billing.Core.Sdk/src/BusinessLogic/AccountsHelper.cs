using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Selmevik.Billing.Core.DataLayer;
using Selmevik.Billing.Core.DataLayer.Entities;
using Selmevik.Billing.Core.DataLayer.Repositories;
using Selmevik.Billing.Core.Sdk.SelmevikAccountApi;
using Selmevik.Billing.Core.Sdk.BusinessObjects;
using Selmevik.Billing.Core.Sdk.ServiceProxies;
using Selmevik.Common;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Linq;

namespace Selmevik.Billing.Core.Sdk.BusinessLogic
{
    using AccountStatusChangeRequestCustomAttribute = global::Selmevik.Billing.Core.Sdk.BusinessObjects.AccountStatusChangeRequestCustomAttribute;

    /// <summary>
    /// Provides static helper methods for dealing with accounts.
    /// </summary>
    public class AccountsHelper : Selmevik.Billing.Core.Sdk.Authorization.IAdministratorBehavior
    {
        /// <summary>
        /// Returns the account details for the account with the specified id.
        /// </summary>
        /// <param name="accountId">The id of the account.</param>
        /// <returns>The account details.</returns>
        public static Selmevik.Billing.Core.Sdk.BusinessObjects.AccountDetails GetAccountDetails(Guid accountId)
        {
            // Returns null rather than throwing when the id is unknown, so callers that
            // dereference the result must check first.
            using (AccountRepository accountRepository = new AccountRepository())
            {
                AccountDetailsData accountDetailsData = accountRepository.GetById(accountId);
                if (accountDetailsData == null)
                {
                    return null;
                }

                return new Selmevik.Billing.Core.Sdk.BusinessObjects.AccountDetails() { DataObject = accountDetailsData };
            }
        }

        /// <summary>
        /// Get the template with the given name.
        /// </summary>
        /// <param name="templateName">The template name.</param>
        /// <returns>The template with the given name.</returns>
        public static Selmevik.Billing.Core.Sdk.BusinessObjects.Template GetTemplate(string templateName)
        {
            // The session is opened and disposed here, so the returned template's data object is
            // detached from it.
            using (ISession session = SessionManager.Instance.OpenSession())
            {
                // UniqueResult throws if more than one template shares the name and yields null if
                // none does; a null is still wrapped below, never returned bare.
                TemplateData templateData = session.CreateCriteria<TemplateData>()
                    .Add(Restrictions.Eq("Name", templateName))
                    .UniqueResult<TemplateData>();

                return new Selmevik.Billing.Core.Sdk.BusinessObjects.Template() { DataObject = templateData };
            }
        }

        /// <summary>
        /// Update the account details.
        /// </summary>
        /// <param name="accountDetails">The account details.</param>
        public static void UpdateAccountDetails(Selmevik.Billing.Core.Sdk.BusinessObjects.AccountDetails accountDetails)
        {
            bool contextCreated = false;
            // The invoice channel is checked before any context or transaction is opened, so an
            // invalid value leaves nothing to roll back or dispose.
            if (!AvailableInvoiceVias.Contains(accountDetails.ReceiveInvoiceVia))
            {
                throw new ArgumentException("ReceiveInvoiceVia does not fall into the expected range.", "accountDetails");
            }

            bool ownedTransaction = false;
            ITransaction myTransaction = null;
            try
            {
                // PrepareContext reports whether this call created the execution context; only
                // then is it disposed in the finally block, so nested calls keep the caller's
                // context alive.
                contextCreated = ExecutionContextHelper.PrepareContext();

                // When a transaction already exists the caller owns it, and this method must not
                // commit it; only a transaction started here is committed.
                myTransaction = ExecutionContext.Current.Extension<DbManager>().GetTransaction(true, out ownedTransaction);

                using (AccountRepository accountRepository = new AccountRepository())
                using (CurrencyRepository currencyRepository = new CurrencyRepository())
                using (SubscriptionRepository subscriptionRepository = new SubscriptionRepository())
                {
                    AccountDetailsData detailsData = accountRepository.GetById(accountDetails.AccountId);
                    // Scalar fields are copied onto the loaded entity first; the currency and main
                    // subscription references are then replaced with entities loaded in the same
                    // session.
                    accountDetails.UpdateDataObject(detailsData);
                    CurrencyData currency = currencyRepository.GetById(accountDetails.DefaultCurrency.Id);
                    SubscriptionData subscription = null;
                    // An empty main subscription id clears the reference instead of looking up a
                    // subscription with an empty key.
                    if (accountDetails.MainSubscriptionID != Guid.Empty)
                    {
                        subscription = subscriptionRepository.GetById(accountDetails.MainSubscriptionID);
                    }

                    detailsData.MainSubscription = subscription;
                    detailsData.DefaultCurrency = currency;

                    // Without a commit, as when the transaction belongs to a caller, the save only
                    // becomes permanent when that caller commits.
                    accountRepository.Save(detailsData);

                    if (myTransaction != null)
                    {
                        if (ownedTransaction)
                        {
                            myTransaction.Commit();
                        }
                    }
                }
            }
            finally
            {
                // A transaction started here that did not commit is rolled back.
                if (ownedTransaction && myTransaction.IsActive)
                {
                    myTransaction.Rollback();
                }
                if (contextCreated)
                {
                    ExecutionContext.Current.Dispose();
                }
            }
        }
        
        /// <summary>
        /// Returns the account with the specified id from the Selmevik Account API.
        /// </summary>
        /// <param name="accountId">The id of the account that should be retrieved.</param>
        /// <returns>The account.</returns>
        public static Account GetAccount(Guid accountId)
        {
            Account account = null;
            using (AccountApiProxy proxy = new AccountApiProxy())
            {
                account = proxy.GetAccountById(accountId);
            }

            return account;
        }

        /// <summary>
        /// Returns the account with the specified name from the Selmevik Account API.
        /// </summary>
        /// <param name="accountName">The name of the account that should be retrieved.</param>
        /// <returns>The account.</returns>
        public static Account GetAccount(string accountName)
        {
            Account account = null;
            using (AccountApiProxy proxy = new AccountApiProxy())
            {
                account = proxy.GetAccountByName(accountName);
            }

            return account;
        }

        /// <summary>
        /// Returns the parent account of the account with the specified id.
        /// </summary>
        /// <param name="accountId">The id of the account whose parent account should be returned.</param>
        /// <returns>The parent account of the account with the specified id.</returns>
        public static Account GetParentAccount(Guid accountId)
        {
            Account parent = null;
            using (AccountApiProxy proxy = new AccountApiProxy())
            {
                parent = proxy.GetParentAccount(accountId);
            }

            return parent;
        }

        /// <summary>
        /// Returns the master account.
        /// </summary>
        /// <returns>The master account.</returns>
        public static Account GetMasterAccount()
        {
            Account account = null;
            using (AccountApiProxy proxy = new AccountApiProxy())
            {
                account = proxy.GetMasterAccount();
            }

            return account;
        }

        /// <summary>
        /// Returns the account address with the specified id.
        /// </summary>
        /// <param name="addressId">The id of the account address.</param>
        /// <returns>The account address.</returns>
        public static AccountAddress GetAccountAddress(Guid addressId)
        {
            AccountAddress address = null;
            using (AccountApiProxy proxy = new AccountApiProxy())
            {
                address = proxy.GetAccountAddressById(addressId);
            }

            return address;
        }

        /// <summary>
        /// Returns the email address for an account.
        /// </summary>
        /// <param name="accountId">The id of the account.</param>
        /// <returns>The email address.</returns>
        public static string GetEmailAddress(Guid accountId)
        {
            Account account = null;
            AccountAddress address = null;
            // Falls back to an empty string, never null, when either the account or its main
            // address is not found.
            string email = string.Empty;
            using (AccountApiProxy proxy = new AccountApiProxy())
            {
                if ((account = proxy.GetAccountById(accountId)) != null)
                {
                    if ((address = proxy.GetAccountAddressById(account.MainAddressId)) != null)
                    {
                        email = address.Email;
                    }
                }
            }

            return email;
        }

        /// <summary>
        /// Lists accounts with new termination requests from customers in the last interval of days sceduled for termination.
        /// </summary>
        /// <param name="interval">The interval of days between the last two runs of this method.</param>
        /// <returns>The list of account ids.</returns>
        public static List<Guid> ListAccountsTerminatedByCustomers(int interval)
        {
            using (AccountTerminationRequestRepostory requestRepository = new AccountTerminationRequestRepostory())
            {
                return new List<Guid>(requestRepository.ListCustomersRequestingSince(DateTime.Now.AddDays(-interval), (int)AccountStatusChangeRequestStatusType.Pending));
            }
        }

        /// <summary>
        /// Returns the country of the main address of the account with the specified id.
        /// </summary>
        /// <param name="accountId">The id of the account.</param>
        /// <param name="countryCode">[out] The country code.</param>
        /// <param name="countryTag">[out] The tag corresponding to the country.</param>
        public static void GetCountry(Guid accountId, out string countryCode, out string countryTag)
        {
            using (AccountApiProxy proxy = new AccountApiProxy())
            {
                Account account = proxy.GetAccountById(accountId);
                if (account == null)
                {
                    throw new ApplicationException(string.Format("Account with id {0} was not found.", accountId));
                }
                    
                // An address or country that cannot be resolved surfaces as a
                // NullReferenceException, not as the ApplicationException used for a missing
                // account.
                countryCode = proxy.GetAccountAddressById(account.MainAddressId).Country.Code;
                countryTag = proxy.GetCountryCode(countryCode).Tag;
            }
        }

        /// <summary>
        /// Returns the country corresponding to the given country code.
        /// </summary>
        /// <param name="countryCode">The country code.</param>
        public static BusinessObjects.Country GetCountryByCode(string countryCode)
        {
            // Null or empty codes return null without contacting the account service.
            if (string.IsNullOrEmpty(countryCode))
            {
                return null;
            }

            using (AccountApiProxy proxy = new AccountApiProxy())
            {
                BusinessObjects.Country country = null;
                SelmevikAccountApi.Country apiCountry = proxy.GetCountryCode(countryCode);
                if (apiCountry != null)
                {
                    country = new BusinessObjects.Country() { Name = apiCountry.Name, Code = apiCountry.Code, Tag = apiCountry.Tag };
                }

                return country;
            }
        }

        /// <summary>
        /// Adds a new termination request for the account with the specified id and good as the current one.
        /// </summary>
        /// <param name="customerId">The id of the account.</param>
        /// <param name="status">The status of the request.</param>
        /// <param name="date">The date of the request.</param>
        /// <param name="terminationOption">The termination option: the account should be terminated at the end of its current subscription, defered termination is not allowed or the account should be terminated as soon as possible independently of the scheduled end of its current subscription.</param>
        /// <param name="terminationOrigin">The origin of the termination request.</param>
        /// <param name="reason">The reason the account should be terminated.</param>
        /// <param name="customAttributes">The custom attributes specified for the account and the account termination in general.</param>
        /// <param name="creatorAccountId">The id of the account that has created this request.</param>
        /// <returns>The termination request.</returns>
        public static AccountTerminationRequest CreateAccountTerminationRequest(Guid customerId, AccountStatusChangeRequestStatusType status, DateTime date, TerminationOption terminationOption, TerminationOrigin terminationOrigin, string reason, IList<AccountStatusChangeRequestCustomAttribute> customAttributes, Guid creatorAccountId)
        {
            AccountTerminationRequest request = null;
            try
            {
                // Throws if the account has no stored details, so an unknown customer fails before
                // the remote lookup below.
                IList<AccountTerminationRequestData> requests = GetAccountTerminationRequests(customerId, AccountStatusChangeRequestStatusType.Pending);
                // A new request is only created when nothing is pending or when the origin may
                // overwrite a pending one; otherwise the method returns null and saves nothing.
                if (requests != null &&
                    (requests.Count == 0 || (requests.Count > 0 && terminationOrigin.CanOverwriteExistingRequest)))
                {
                    Account customer = null;
                    using (Selmevik.Billing.Core.Sdk.ServiceProxies.AccountApiProxy proxy = new ServiceProxies.AccountApiProxy())
                    {
                        customer = proxy.GetAccountById(customerId);
                    }

                    if (customer == null)
                    {
                        throw new ArgumentException(string.Format("There is no account with id {0}.", customerId));
                    }

                    // The reseller is taken from the customer's parent account at creation time.
                    request = new AccountTerminationRequest()
                    {
                        CustomerId = customerId,
                        ResellerId = customer.ParentAccountId,
                        TerminationDate = date,
                        TerminationOption = terminationOption,
                        Origin = terminationOrigin,
                        Reason = reason,
                        Status = status,
                        CustomAttributes = customAttributes,
                        CreatedByAccountId = creatorAccountId,
                        CreatedTime = DateTime.Now,
                        LastChangeTime = DateTime.Now
                    };

                    using (AccountStatusChangeRequestRepository requestRepository = new AccountStatusChangeRequestRepository())
                    {
                        // The saved data object is assigned back so the returned request reflects
                        // what the repository stored, including any generated id.
                        AccountTerminationRequestData requestData = request.DataObject;
                        requestRepository.Save(requestData);
                        request.DataObject = requestData;

                        // All other pending account status change requests should not be pending anymore.
                        foreach (AccountStatusChangeRequestData oldRequest in requests)
                        {
                            // Existing pending requests are invalidated after the new one is
                            // saved, so at most one pending request remains for the customer.
                            oldRequest.Status = (int)AccountStatusChangeRequestStatusType.Cancelled;
                            requestRepository.Save(oldRequest);
                        }
                    }

                    // Setting flag that account is pending termination on the account detail object
                    AccountDetails accountDetails = GetAccountDetails(customerId);
                    // The flag is written through UpdateAccountDetails so it shares that method's
                    // context and transaction handling.
                    accountDetails.PendingTermination = true;

                    UpdateAccountDetails(accountDetails);
                }
            }
            catch (Exception ex)
            {
                // The "SDK Policy" decides whether an error propagates; when it is swallowed the
                // method returns the request built so far, or null if the error came before it was
                // created.
                bool rethrow = ExceptionPolicy.HandleException(ex, "SDK Policy");
                if (rethrow)
                {
                    throw;
                }
            }

            return request;
        }

        /// <summary>
        /// Adds a new reactivation request for the account with the specified id and good as the current one.
        /// </summary>
        /// <param name="customerId">The id of the account.</param>
        /// <param name="status">The status of the request.</param>
        /// <param name="date">The date of the request.</param>
        /// <param name="terminationOrigin">The origin of the request.</param>
        /// <param name="reason">The reason the account should be reactivated.</param>
        /// <param name="customAttributes">The custom attributes specified for the account and the account termination in general.</param>
        /// <param name="creatorAccountId">The id of the account that has created this request.</param>
        /// <returns>The reactivation request.</returns>
        public static AccountReactivationRequest CreateAccountReactivationRequest(Guid customerId, AccountStatusChangeRequestStatusType status, DateTime date, TerminationOrigin terminationOrigin, string reason, Dictionary<string, object> customAttributes, Guid creatorAccountId, ISelmevikBillingApi selmevikBillingApi)
        {
            AccountReactivationRequest request = null;
            try
            {
                Account customer = null;
                using (Selmevik.Billing.Core.Sdk.ServiceProxies.AccountApiProxy proxy = new ServiceProxies.AccountApiProxy())
                {
                    customer = proxy.GetAccountById(customerId);
                }

                if (customer == null)
                {
                    throw new ArgumentException(string.Format("There is no account with id {0}.", customerId));
                }

                request = new AccountReactivationRequest()
                {
                    CustomerId = customerId,
                    ResellerId = customer.ParentAccountId,
                    ReactivationDate = date,
                    Origin = terminationOrigin,
                    Reason = reason,
                    Status = status,
                    CustomAttributes = new List<AccountStatusChangeRequestCustomAttribute>(),
                    CreatedByAccountId = creatorAccountId,
                    CreatedTime = DateTime.Now,
                    LastChangeTime = DateTime.Now
                };

                // A null dictionary leaves the attribute list empty. Each value is cast to string,
                // so a non-string value throws an InvalidCastException.
                if (customAttributes != null)
                {
                    int index = 0;
                    foreach (KeyValuePair<string, object> customAttr in customAttributes)
                    {
                        AccountStatusChangeRequestCustomAttribute customAttribute = new AccountStatusChangeRequestCustomAttribute()
                        {
                            ItemNo = index++,  
                            Name = customAttr.Key,
                            Value = (string)customAttr.Value,
                        };

                        request.CustomAttributes.Add(customAttribute);
                    }
                }

                using (AccountStatusChangeRequestRepository requestRepository = new AccountStatusChangeRequestRepository())
                {
                    AccountReactivationRequestData requestData = request.DataObject;
                    requestRepository.Save(requestData);
                    request.DataObject = requestData;
                }

                AccountDetails accoutnDetails = GetAccountDetails(customerId);
                accoutnDetails.PendingTermination = false;
                // Assumes the account has a main subscription; a missing one fails here and is
                // handled by the exception policy.
                var mainSubscription = SubscriptionHelper.GetSubscriptionById(accoutnDetails.MainSubscriptionID);
                
                var currentItem = ItemHelper.GetItem(mainSubscription.ItemId);
                // Rollback of subscriptions is only done for items with a termination notice
                // period; otherwise only the pending flag is cleared.
                if (currentItem.TerminationNoticePeriod != 0) 
                {
                    var extendSubscriptions = SubscriptionHelper.GetSubscriptions(
                        customer,
                        new[] { "Extend" },
                        null);

                    // First we should terminate the corresponding ExtendSubscription if there is one
                    var extendSubscription = extendSubscriptions.Find(x => x.FriendlyId == mainSubscription.FriendlyId);

                    // The extend subscription is set to terminated state and its invoice, if any, is credited
                    if (extendSubscription != null)
                    {
                        extendSubscription.State = "Terminated";
                        SubscriptionHelper.UpdateSubscription(extendSubscription);
                        Invoice invoice = InvoiceHelper.GetById(extendSubscription.InvoiceId);
                        if (invoice != null)
                        {
                            CreditInvoiceHelper.CreditInvoicesFully(new List<Invoice>() { invoice }, selmevikBillingApi);
                        }
                    }
                    else
                    {     
                        // Otherwise we should go for OldSubscription and update it and the current subscription
                        Subscription oldSubscription = null;
                        // Only a non-empty old subscription id is followed.
                        if (mainSubscription.OldSubscription.HasValue
                            && (!mainSubscription.OldSubscription.HasValue || mainSubscription.OldSubscription.Value != default(Guid)))
                        {
                            oldSubscription = SubscriptionHelper.GetSubscriptionById(mainSubscription.OldSubscription.Value);
                        }

                        if(oldSubscription != null)
                        {
                            oldSubscription.State = "OK";
                            mainSubscription.State = "Terminated";
                            // Moves the account back to its old subscription; the new main
                            // subscription id is stored by the UpdateAccountDetails call below.
                            accoutnDetails.MainSubscriptionID = oldSubscription.Id;
                            SubscriptionHelper.UpdateSubscription(mainSubscription);
                            SubscriptionHelper.UpdateSubscription(oldSubscription);                            
                        }
                    }
                }

                UpdateAccountDetails(accoutnDetails);
            }
            catch (Exception ex)
            {
                bool rethrow = ExceptionPolicy.HandleException(ex, "SDK Policy");
                if (rethrow)
                {
                    throw;
                }
            }

            return request;
        }

        /// <summary>
        /// Checks whether there is a pending termination request for the account with the specified id.
        /// </summary>
        /// <param name="accountId">The id of the account.</param>
        /// <returns>True if the account has a pending termination request, false otherwise.</returns>
        public static bool IsPendingTermination(Guid accountId)
        {
            bool isPendingTermination = false;
            try
            {
                IList<AccountTerminationRequestData> requests = GetAccountTerminationRequests(accountId, AccountStatusChangeRequestStatusType.Pending);
                // Throws through the exception policy for an unknown account, because the request
                // lookup checks the account first.
                isPendingTermination = requests != null && requests.Count > 0;
            }
            catch (Exception ex)
            {
                bool rethrow = ExceptionPolicy.HandleException(ex, "SDK Policy");
                if (rethrow)
                {
                    throw;
                }
            }

            return isPendingTermination;
        }

        /// <summary>
        /// Checks whether it's possible to reactivate the account.
        /// </summary>
        /// <param name="accountId">The id of the account.</param>
        /// <param name="administratorLoggedIn">It's an administrator.</param>
        /// <returns>True if it's possible to reactivate false otherwise.</returns>
        public static bool IsPossibleToReactivate(Guid accountId, bool administratorLoggedIn)
        {
            bool isPossibleToReactivate = false;
            try
            {
                IList<AccountTerminationRequestData> requests = GetAccountTerminationRequests(accountId, AccountStatusChangeRequestStatusType.Pending);
                // An administrator may reactivate any account with a pending request; anyone else
                // needs at least one pending request whose origin allows reactivation.
                isPossibleToReactivate = requests != null && requests.Count > 0 && (administratorLoggedIn || requests.Where(request => request.Origin.CanBeReactivated).Count() > 0);
            }
            catch (Exception ex)
            {
                bool rethrow = ExceptionPolicy.HandleException(ex, "SDK Policy");
                if (rethrow)
                {
                    throw;
                }
            }

            return isPossibleToReactivate;
        }

        /// <summary>
        /// Reactivates the account with the specified id.
        /// </summary>
        /// <param name="accountId">The id of the account to reactivate.</param>
        /// <param name="terminationOrigin">The origin of the request.</param>
        /// <param name="reason">The reason the account should be terminated.</param>
        /// <param name="creatorAccountId">The id of the account that has created this request.</param>
        /// <param name="forceReactivation">Forces reactivation.</param>
        /// <returns>True if the account has been reactivated successfully, false otherwise.</returns>
        public static bool ReactivateAccount(Guid accountId, TerminationOrigin terminationOrigin, string reason, Guid creatorAccountId, bool forceReactivation, ISelmevikBillingApi selmevikBillingApi)
        {
            bool isAccountReactivated = false;
            try
            {
                IList<AccountTerminationRequestData> requests = GetAccountTerminationRequests(accountId, AccountStatusChangeRequestStatusType.Pending);
                if (requests != null &&
                    requests.Count > 0)
                {
                    if (forceReactivation ||
                        requests.Where(request => request.Origin.CanBeReactivated).Count() > 0)
                    {
                        // All other pending account status change requests should not be pending anymore.
                        using (AccountStatusChangeRequestRepository requestRepository = new AccountStatusChangeRequestRepository())
                        {
                            foreach (AccountStatusChangeRequestData oldRequest in requests)
                            {
                                // Pending termination requests are marked Finished, not Cancelled as when
                                // a newer termination request supersedes them.
                                oldRequest.Status = (int)AccountStatusChangeRequestStatusType.Finished;
                                requestRepository.Save(oldRequest);
                            }
                        }

                        // The reactivation is recorded as already Finished and dated today, with
                        // no custom attributes.
                        AccountReactivationRequest reactivationReactivationRequest = CreateAccountReactivationRequest(accountId, AccountStatusChangeRequestStatusType.Finished, DateTime.Today, terminationOrigin, reason, null, creatorAccountId, selmevikBillingApi);
                        isAccountReactivated = reactivationReactivationRequest != null;
                    }
                }
            }
            catch (Exception ex)
            {
                bool rethrow = ExceptionPolicy.HandleException(ex, "SDK Policy");
                if (rethrow)
                {
                    throw;
                }
            }

            return isAccountReactivated;
        }

        /// <summary>
        /// Returns the list of all account status change requests of the given type for the account with the specified id.
        /// </summary>
        /// <param name="accountId">The id of the account.</param>
        /// <param name="requestStatus">The required status of the requests.</param>
        /// <returns>The list of requests.</returns>
        public static IList<AccountTerminationRequestData> GetAccountTerminationRequests(Guid accountId, AccountStatusChangeRequestStatusType requestStatus)
        {
            // Unknown accounts are rejected with an ArgumentException instead of yielding an empty
            // list.
            if (GetAccountDetails(accountId) == null)
            {
                throw new ArgumentException(string.Format("There is no account with id {0}.", accountId));
            }

            using (AccountTerminationRequestRepostory requestRepository = new AccountTerminationRequestRepostory())
            {
                return requestRepository.ListByCustomerAndStatus(accountId, (int)requestStatus);
            }
        }

        /// <summary>
        /// Saves the given list of requests.
        /// </summary>
        /// <param name="requests">The list of account terminaion requests.</param>
        public static void SaveRequests(IList<AccountTerminationRequestData> requests) 
        {
            using (AccountStatusChangeRequestRepository repository = new AccountStatusChangeRequestRepository())
            {
                foreach (AccountTerminationRequestData request in requests)
                {
                    repository.Save(request);
                }
            }
        }

        /// <summary>
        /// Returns the list of accounts scheduled for termination on the given date.
        /// </summary>
        /// <param name="terminationDate">The date.</param>
        /// <returns>The list of accounts scheduled for termination on the given date.</returns>
        public static IList<AccountDetails> ListAccountsPendingTermination(DateTime terminationDate)
        {
            List<AccountDetails> accounts = new List<AccountDetails>();
            using (AccountRepository accountRepository = new AccountRepository())
            {
                foreach (AccountDetailsData reseller in accountRepository.ListResellers())
                {
                    // Each reseller's own reactivation period is passed to the pending-termination
                    // query, so results are gathered reseller by reseller.
                    accounts.AddRange(accountRepository.ListPendingTermination(terminationDate, reseller.AccountId, reseller.ReactivationPeriod).Select(account => new AccountDetails() { DataObject = account }));
                }
            }

            return accounts;
        }

        /// <summary>
        /// Returns the date the account should be terminated if it has an active subscription on the given date.
        /// </summary>
        /// <param name="accountId">The id of the account.</param>
        /// <param name="terminationOption">The termination option: the account should be terminated at the end of its current subscription, defered termination is not allowed or the account should be terminated as soon as possible independently of the scheduled end of its current subscription.</param>
        /// <returns>The termination date.</returns>
        public static DateTime GetTerminationDate(Guid accountId, TerminationOption terminationOption)
        {
            // Without a main subscription the termination date is the current time, whatever
            // option is given.
            DateTime terminationDate = DateTime.Now;
            AccountDetails account = GetAccountDetails(accountId);
            if (account == null)
            {
                throw new ArgumentException(string.Format("There is no account with id {0}.", accountId));
            }
            
            if (account.MainSubscriptionID != Guid.Empty)
            {
                Subscription mainSubscription = SubscriptionHelper.GetSubscriptionById(account.MainSubscriptionID);
                if (mainSubscription == null)
                {
                    throw new ArgumentException(string.Format("There is no subscription with id {0}.", account.MainSubscriptionID));
                }

                Item item = ItemHelper.GetItem(mainSubscription.ItemId);
                double gracePeriod = item.TerminationNoticePeriod;
                // Only the EndOfCurrentSubscription option uses the expiration date; every other
                // option starts from now.
                terminationDate = terminationOption == TerminationOption.EndOfCurrentSubscription ? 
                    mainSubscription.ExpirationDate : DateTime.Now;
                if (gracePeriod != 0)
                {
                    // If today is already inside the notice window before expiration, the date is
                    // pushed past expiration by the number of days already inside it. For example,
                    // with a 30-day notice period and expiration on day 100, the window opens on
                    // day 70; on day 75 the difference is 5 days, so termination moves to day 105.
                    if (DateTime.Today > mainSubscription.ExpirationDate.AddDays(-gracePeriod))
                    {
                        TimeSpan difference = DateTime.Today - mainSubscription.ExpirationDate.AddDays(-gracePeriod);
                        terminationDate = mainSubscription.ExpirationDate.AddDays(difference.Days);
                    }
                }

            }

            return terminationDate;
        }

        /// <summary>
        /// Returns the last pending request for the account with the specified id.
        /// </summary>
        /// <param name="accountId">The id of the account.</param>
        /// <returns>The last pending request for the account.</returns>
        public static AccountTerminationRequest GetPendingTerminationRequest(Guid accountId)
        {
            AccountTerminationRequest request = null;
            IList<AccountTerminationRequestData> requests = GetAccountTerminationRequests(accountId, AccountStatusChangeRequestStatusType.Pending);
            if (requests != null &&
                requests.Count > 0)
            {
                // Pick the last (newest).
                request = new AccountTerminationRequest() { DataObject = requests.OrderBy(r => r.TerminationDate).ToList().Last() };
            }

            return request;
        }

        /// <summary>
        /// Returns the language with the given culture info.
        /// </summary>
        /// <param name="culture">The culture info of the language.</param>
        /// <returns>The language with the given culture info.</returns>
        public static Language GetLanguageByCultureInfo(System.Globalization.CultureInfo culture)
        {
            using (AccountApiProxy proxy = new AccountApiProxy())
            {
                // The language code sent is the culture's two-letter ISO name in upper case, for
                // example "EN" for English cultures.
                return proxy.GetLanguageByCode(culture.TwoLetterISOLanguageName.ToUpper());
            }
        }

        /// <summary>
        /// The only values UpdateAccountDetails accepts for ReceiveInvoiceVia; the comparison is
        /// case-sensitive.
        /// </summary>
        public static readonly string[] AvailableInvoiceVias = new string[] { "Email", "Mail", "MailAndEmail" };
    }
}
