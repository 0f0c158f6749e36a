using System;
using System.Runtime.ExceptionServices;
using System.Security.Principal;
using System.Threading;
using System.Transactions;
using Selmevik.Stubs.AccountService;
using Microsoft.IdentityModel.Claims;
using Selmevik.Billing.Core.DataLayer;
using Selmevik.Billing.Core.DataLayer.Entities;
using Selmevik.Billing.Core.Sdk.BusinessLogic;
using Selmevik.Tests.DataLayer;
using ExecutionContext = Selmevik.Common.ExecutionContext;
using Stored = Selmevik.Billing.Core.Sdk.SelmevikAccountApi;

namespace Selmevik.Tests.Sdk
{
    /// <summary>
    /// Shared support of the Sdk job tests: the schema, the account service stand-in (hosted once
    /// per process), the current user and the execution context the Sdk prepares.
    /// </summary>
    public static class TestSupport
    {
        /// <summary>
        /// Makes the schema and hosts the account stand-in (both once per process); returns the
        /// stand-in, to which a test adds its own accounts.
        /// </summary>
        public static SelmevikAccountService Start()
        {
            Database.EnsureSchema();
            // Mono's ServiceHost.Open leaves an ambient System.Transactions transaction on the
            // thread that opens it, and every connection that thread opens later enlists in it: the
            // stand-in is hosted from a thread of its own, and one left here by a host opened on
            // this thread before is dropped.
            SelmevikAccountService service = OnOwnThread(() => AccountServiceHost.Shared(AccountServiceHost.DefaultAddress));
            Transaction.Current = null;
            return service;
        }

        /// <summary>
        /// Runs the action on a thread of its own as the user "admin" (a WIF ClaimsIdentity in the
        /// Administrators role), inside an execution context made by
        /// ExecutionContextHelper.PrepareContext and disposed after. With commit, the action runs in
        /// a transaction of the context's DbManager that is committed after it, as a caller that
        /// owns the transaction does.
        /// </summary>
        public static T InSdkContext<T>(Func<T> action, bool commit = false)
        {
            return OnOwnThread(() =>
            {
                Thread.CurrentPrincipal = new GenericPrincipal(new ClaimsIdentity(new GenericIdentity("admin")), new[] { "Administrators" });
                ExecutionContextHelper.PrepareContext();
                try
                {
                    var transaction = commit ? ExecutionContext.Current.Extension<DbManager>().GetTransaction(true) : null;
                    T result = action();
                    if (transaction != null)
                    {
                        transaction.Commit();
                    }

                    return result;
                }
                finally
                {
                    ExecutionContext.Current.Dispose();
                }
            });
        }

        /// <summary>
        /// InSdkContext for an action without a result.
        /// </summary>
        public static void InSdkContext(Action action, bool commit = false)
        {
            InSdkContext(() => { action(); return 0; }, commit);
        }

        /// <summary>
        /// Adds to the account stand-in a reseller "reseller-name" and its customer "name", each with
        /// one address in Finland (e-mail "accountname@mail.example") as main, billing and shipping
        /// address and English as language, and saves their AccountDetailsData (2 decimals, 10 days
        /// to pay, legal number "LN-accountname"). Returns the customer.
        /// </summary>
        public static Stored.Account NewCustomer(string name)
        {
            var accounts = Start();
            Stored.Account account = null;
            foreach (string accountName in new[] { "reseller-" + name, name })
            {
                var address = new Stored.AccountAddress
                {
                    Id = Guid.NewGuid(), CompanyName = accountName, Address = "Street 1", City = "Helsinki", Zip = "00100",
                    Email = accountName + "@mail.example", Country = new Stored.Country { Code = "FI", Tag = "EU" }
                };
                accounts.Add(address);
                account = new Stored.Account
                {
                    Id = Guid.NewGuid(), Name = accountName, FirstName = "First", LastName = "Last", State = "OK",
                    ParentAccountId = account == null ? Guid.Empty : account.Id, DefaultLanguageId = accounts.GetLanguageByCode("EN").Id,
                    MainAddressId = address.Id, BillingAddressId = address.Id, ShippingAddressId = address.Id
                };
                accounts.Add(account);
                Database.Save(new AccountDetailsData(account.Id, false, false, 0, 0) { CurrencyDecimalPlaces = 2, InvoicePaymentPeriod = 10, LegalNumber = "LN-" + accountName });
            }

            return account;
        }

        /// <summary>
        /// Runs the function on a new thread and hands back its result or its exception.
        /// </summary>
        public static T OnOwnThread<T>(Func<T> function)
        {
            T result = default(T);
            ExceptionDispatchInfo failure = null;
            var thread = new Thread(() =>
            {
                try
                {
                    result = function();
                }
                catch (Exception ex)
                {
                    failure = ExceptionDispatchInfo.Capture(ex);
                }
            });
            thread.Start();
            thread.Join();
            failure?.Throw();
            return result;
        }
    }
}
