using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using System.Threading;
using Selmevik.Stubs.AccountService;
using Microsoft.IdentityModel.Claims;
using Selmevik.Billing.Core.DataLayer.Entities;
using Selmevik.Billing.Core.Sdk;
using Selmevik.Billing.Core.Sdk.Authorization;
using Selmevik.Billing.Core.Sdk.BusinessObjects;
using Xunit;
using Stored = Selmevik.Billing.Core.Sdk.SelmevikAccountApi;
using Selmevik.Tests.DataLayer;

namespace Selmevik.Tests.Sdk
{
    /// <summary>
    /// Authorization: a user of a reseller account in the AccountUser role (a WIF
    /// ClaimsIdentity), the operations of ISelmevikBillingApi allowed by its default roles, by the
    /// role and login tables, and the objects of the request resolved to their owning accounts.
    /// </summary>
    public class AuthorizationTests
    {
        private const string PluginConfigurationObject = "Selmevik/Billing/PluginConfiguration";
        private const string PaymentProfileObject = "Selmevik/Billing/PaymentProfile";
        private readonly Stored.Account reseller, customer, stranger;
        /// <summary>
        /// The user name is fresh per test instance and is also embedded in the account and plug-in
        /// names.
        /// </summary>
        private readonly string user = "user-" + Guid.NewGuid().ToString("N");

        public AuthorizationTests()
        {
            SelmevikAccountService service = TestSupport.Start();
            reseller = new Stored.Account { Id = Guid.NewGuid(), Name = "reseller-" + user, ParentAccountId = AccountServiceHost.MasterAccountId };
            customer = new Stored.Account { Id = Guid.NewGuid(), Name = "customer-" + user, ParentAccountId = reseller.Id };
            stranger = new Stored.Account { Id = Guid.NewGuid(), Name = "stranger-" + user, ParentAccountId = AccountServiceHost.MasterAccountId };
            service.Add(reseller);
            service.Add(customer);
            service.Add(stranger);
            // Binding the user to the reseller is what makes GetAccount return the reseller.
            service.AddUser(user, reseller.Id);
        }

        /// <summary>
        /// The principal is set inside the context's action, so it is in place for every call the
        /// action makes.
        /// </summary>
        private void AsUser(string name, Action action)
        {
            TestSupport.InSdkContext(() =>
            {
                Thread.CurrentPrincipal = new GenericPrincipal(new ClaimsIdentity(new GenericIdentity(name)), new[] { "AccountUser" });
                action();
            });
        }

        [Fact]
        public void OperationsAreAllowedByRoleAndLoginTablesOnObjectsOfSubaccountsAndRefusedOtherwise()
        {
            var plugin = new PluginData { Name = "plugin-" + user, FullClassName = "none", Enabled = false };
            // The configuration belongs to the customer, a subaccount of the reseller, so it may
            // be named in an allowed request.
            var configuration = new PluginConfigurationData("key", "value") { Plugin = plugin, Reseller = customer.Id };
            var ownProfile = new PaymentProfileData { AccountId = customer.Id, PluginName = "none" };
            var strangerProfile = new PaymentProfileData { AccountId = stranger.Id, PluginName = "none" };
            // The role row grants GetTemplates to AccountUser in the reseller, and the login row
            // grants SendMail to this user name alone.
            Database.Save(plugin, configuration, ownProfile, strangerProfile,
                new AuthorizationSchemaRoleData { Account = reseller.Id, Operation = "API/Template/GetTemplates", Role = "AccountUser" },
                new AuthorizationSchemaLoginData { Account = reseller.Id, Operation = "API/Email/SendMail", Username = user });

            AsUser(user, () =>
            {
                Assert.Equal(reseller.Id, AuthorizationHelper.GetAccount().Id);
                Assert.False(AuthorizationHelper.IsAdministratorLoggedIn());
                Assert.Equal(new[] { "AccountUser" }, AuthorizationHelper.GetAccountRoles());
                // GetTemplates' default role is AccountOwner, not the user's role, so the user's
                // right to it comes from the role row.
                Assert.Contains(AuthorizationHelper.GetAllOperations(), o => o.OperationPath == "API/Template/GetTemplates" && o.DefaultRoles.Contains("AccountOwner"));

                var api = new Api();
                // Allowed: the operation is granted by role, and the named object belongs to a
                // subaccount.
                api.GetTemplates(new[] { new AuthorizationSchemaObject(PluginConfigurationObject, configuration.Id) });
                api.SendMail(new AuthorizationSchemaObject[0]);
                // AddTemplate has neither a role row nor a login row for this user, so the call is
                // refused.
                Assert.Throws<UnauthorizedAccessException>(() => api.AddTemplate(new AuthorizationSchemaObject[0]));
                // The operation is granted, but the stranger's profile lies outside the reseller's
                // accounts, so the call is still refused.
                Assert.Throws<UnauthorizedAccessException>(() => api.GetTemplates(new[] { new AuthorizationSchemaObject(PaymentProfileObject, strangerProfile.Id) }));

                var allowed = AuthorizationHelper.GetAllowedObjects(new[]
                {
                    new AuthorizationSchemaObject(PaymentProfileObject, ownProfile.Id),
                    new AuthorizationSchemaObject(PaymentProfileObject, strangerProfile.Id),
                    new AuthorizationSchemaObject("Selmevik/Billing/Unknown", customer.Id)
                }, AuthorizationHelper.GetAccount());
                // The own profile is allowed, the stranger's is refused, and an object of an
                // unknown type is refused.
                Assert.Equal(new[] { true, false, false }, allowed.Select(o => o.IsAllowed));
            });

            // A name bound to no account resolves to the master account.
            AsUser("nobody-" + user, () => Assert.Equal(AccountServiceHost.MasterAccountId, AuthorizationHelper.GetAccountOrMasterAccount().Id));
            // Without the principal that AsUser sets, the context counts as an administrator being
            // logged in.
            TestSupport.InSdkContext(() => Assert.True(AuthorizationHelper.IsAdministratorLoggedIn()));
        }

        [Fact]
        public void IdentityOtherThanClaimsIdentityIsRefused()
        {
            TestSupport.InSdkContext(() =>
            {
                // The GenericIdentity is not wrapped in a ClaimsIdentity, so GetAccount throws a
                // plain Exception with this message.
                Thread.CurrentPrincipal = new GenericPrincipal(new GenericIdentity(user), new[] { "AccountUser" });
                Assert.Equal("Identity is not of type ClaimsIdentity!", Assert.Throws<Exception>(() => AuthorizationHelper.GetAccount()).Message);
            });
        }

        /// <summary>
        /// Operations named as in ISelmevikBillingApi that check their authorization, as the
        /// service implementing it does.
        /// </summary>
        private class Api
        {
            /// <summary>
            /// NoInlining keeps each method as a stack frame of its own, so CheckAuthorization is
            /// always called from a frame that carries the operation's name.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void GetTemplates(IList<AuthorizationSchemaObject> objects)
            {
                AuthorizationHelper.CheckAuthorization<ISelmevikBillingApi>(objects);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void SendMail(IList<AuthorizationSchemaObject> objects)
            {
                AuthorizationHelper.CheckAuthorization<ISelmevikBillingApi>(objects);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void AddTemplate(IList<AuthorizationSchemaObject> objects)
            {
                AuthorizationHelper.CheckAuthorization<ISelmevikBillingApi>(objects);
            }
        }
    }
}
