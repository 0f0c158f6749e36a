using System;
using System.Linq;
using Selmevik.Billing.Core.DataLayer.Entities;
using Selmevik.Billing.Core.Sdk.BusinessLogic;
using Selmevik.Billing.Core.Sdk.BusinessObjects;
using Xunit;
using Stored = Selmevik.Billing.Core.Sdk.SelmevikAccountApi;
using Selmevik.Tests.DataLayer;

namespace Selmevik.Tests.Sdk
{
    /// <summary>
    /// Account details, termination requests and reactivation through AccountsHelper, on a
    /// customer of the account stand-in whose details, currency, main subscription and item are
    /// stored by the test.
    /// </summary>
    public class AccountStatusTests
    {
        private readonly Stored.Account customer;
        private readonly CurrencyData currency;
        private readonly SubscriptionData subscription;
        private readonly TerminationOriginData origin;

        public AccountStatusTests()
        {
            var accounts = TestSupport.Start();
            string unique = Guid.NewGuid().ToString("N");
            var resellerId = Guid.NewGuid();
            customer = new Stored.Account { Id = Guid.NewGuid(), Name = "customer-" + unique, ParentAccountId = resellerId };
            accounts.Add(customer);
            // The unique Guid string serves as the currency code, the item's article number and
            // the origin's name.
            currency = new CurrencyData(unique, "¤") { Name = "Test", IsActive = true };
            var item = new ItemData { ArticleNumber = "item-" + unique };
            // The expiration date one month ahead is what GetTerminationDate returns for
            // EndOfCurrentSubscription.
            subscription = new SubscriptionData("main", "OK", "Recurring") { Item = item, CustomerId = customer.Id, ExpirationDate = DateTime.Today.AddMonths(1) };
            origin = new TerminationOriginData { Name = "origin-" + unique, CanBeReactivated = true };
            // Referenced objects are listed before the details that point at them. The customer
            // starts with "Email" as its invoice channel, which the refusal test checks is kept.
            Database.Save(currency, item, subscription, origin,
                new AccountDetailsData(resellerId, true, true, 0, 0) { DefaultCurrency = currency, ResellerStatus = "OK" },
                new AccountDetailsData(customer.Id, false, false, 0, 0) { DefaultCurrency = currency, MainSubscription = subscription, ReceiveInvoiceVia = "Email" });
        }

        [Fact]
        public void DetailsAreUpdatedAndATemplateIsReadByName()
        {
            TestSupport.InSdkContext(() =>
            {
                AccountDetails details = AccountsHelper.GetAccountDetails(customer.Id);
                details.ReceiveInvoiceVia = "MailAndEmail";
                details.LegalNumber = "556677-8899";
                // The update is made inside a context, and the read-back below runs outside any
                // context.
                AccountsHelper.UpdateAccountDetails(details);
            });

            AccountDetails stored = AccountsHelper.GetAccountDetails(customer.Id);
            Assert.Equal("MailAndEmail", stored.ReceiveInvoiceVia);
            Assert.Equal("556677-8899", stored.LegalNumber);
            // The currency and main subscription stored by the constructor survive the update.
            Assert.Equal(currency.Code, stored.DefaultCurrency.Code);
            Assert.Equal(subscription.Id, stored.MainSubscriptionID);

            var template = new TemplateData { Name = "template-" + Guid.NewGuid(), Content = "Dear $name$" };
            Database.Save(template);
            Assert.Equal("Dear $name$", AccountsHelper.GetTemplate(template.Name).Content);
        }

        [Fact]
        public void InvoiceChannelOutsideTheAllowedOnesIsRefused()
        {
            AccountDetails details = AccountsHelper.GetAccountDetails(customer.Id);
            // "Fax" is not among the accepted channels, while "Email" and "MailAndEmail" are.
            details.ReceiveInvoiceVia = "Fax";

            // The refused update throws ArgumentException and leaves the stored channel unchanged.
            Assert.Throws<ArgumentException>(() => AccountsHelper.UpdateAccountDetails(details));
            Assert.Equal("Email", AccountsHelper.GetAccountDetails(customer.Id).ReceiveInvoiceVia);
        }

        [Fact]
        public void TerminationIsRequestedAndTheAccountReactivated()
        {
            var from = new TerminationOrigin { DataObject = origin };
            const AccountStatusChangeRequestStatusType Pending = AccountStatusChangeRequestStatusType.Pending;
            TestSupport.InSdkContext(() =>
            {
                Assert.False(AccountsHelper.IsPendingTermination(customer.Id));
                // The first request is backdated ten days and is returned.
                Assert.NotNull(AccountsHelper.CreateAccountTerminationRequest(customer.Id, Pending, DateTime.Today.AddDays(-10), TerminationOption.Immediate, from, "moving", null, customer.Id));
                // The origin may not overwrite a pending request: no second one is made.
                Assert.Null(AccountsHelper.CreateAccountTerminationRequest(customer.Id, Pending, DateTime.Today, TerminationOption.Immediate, from, "again", null, customer.Id));
            });

            // Saved in a transaction of the caller's.
            TestSupport.InSdkContext(() =>
            {
                // requests[0] is the request created above, because the second attempt made none.
                var requests = AccountsHelper.GetAccountTerminationRequests(customer.Id, Pending);
                requests[0].Reason = "moving abroad";
                // SaveRequests writes inside the context's transaction, so the new reason is
                // stored only because this context is committed.
                AccountsHelper.SaveRequests(requests);
            }, commit: true);

            TestSupport.InSdkContext(() =>
            {
                Assert.True(AccountsHelper.IsPendingTermination(customer.Id));
                Assert.True(AccountsHelper.GetAccountDetails(customer.Id).PendingTermination);
                Assert.Equal("moving abroad", AccountsHelper.GetPendingTerminationRequest(customer.Id).Reason);
                Assert.Contains(AccountsHelper.ListAccountsPendingTermination(DateTime.Today), a => a.AccountId == customer.Id);
                // EndOfCurrentSubscription takes the date from the main subscription's
                // ExpirationDate.
                Assert.Equal(subscription.ExpirationDate, AccountsHelper.GetTerminationDate(customer.Id, TerminationOption.EndOfCurrentSubscription));
                Assert.True(AccountsHelper.IsPossibleToReactivate(customer.Id, false));
                // The origin was stored with CanBeReactivated set, and reactivation by the
                // customer itself returns true.
                Assert.True(AccountsHelper.ReactivateAccount(customer.Id, from, "stays", customer.Id, false, null));
            });

            TestSupport.InSdkContext(() =>
            {
                // A new context sees the reactivation: the request is no longer pending, and the
                // details flag follows.
                Assert.False(AccountsHelper.IsPendingTermination(customer.Id));
                Assert.False(AccountsHelper.GetAccountDetails(customer.Id).PendingTermination);
            });
        }

        [Fact]
        public void AccountsTerminatedByCustomersAreTheirOwnPendingRequestsOfTheInterval()
        {
            // A creatorId equal to customerId marks a customer's own request, and daysAgo moves
            // CreatedTime back that many days.
            Func<Guid, Guid, int, AccountStatusChangeRequestStatusType, AccountTerminationRequestData> request = (customerId, creatorId, daysAgo, status) => new AccountTerminationRequestData
            {
                CustomerId = customerId, CreatedByAccountId = creatorId, Origin = origin, Status = (int)status,
                CreatedTime = DateTime.Now.AddDays(-daysAgo), LastChangeTime = DateTime.Now, TerminationDate = DateTime.Today
            };
            // own has two pending requests made 1 and 2 days ago. older has one made 8 days ago,
            // outside the 7-day window. byReseller's request was made by another account, and
            // finished's request is Finished.
            Guid own = Guid.NewGuid(), older = Guid.NewGuid(), byReseller = Guid.NewGuid(), finished = Guid.NewGuid();
            Database.Save(
                request(own, own, 1, AccountStatusChangeRequestStatusType.Pending),
                request(own, own, 2, AccountStatusChangeRequestStatusType.Pending),
                request(older, older, 8, AccountStatusChangeRequestStatusType.Pending),
                request(byReseller, Guid.NewGuid(), 1, AccountStatusChangeRequestStatusType.Pending),
                request(finished, finished, 1, AccountStatusChangeRequestStatusType.Finished));

            var listed = AccountsHelper.ListAccountsTerminatedByCustomers(7);

            // The result is restricted to this test's four accounts, so rows of other tests don't
            // matter. own must appear exactly once, though it has two qualifying requests.
            Assert.Equal(new[] { own }, listed.Where(new[] { own, older, byReseller, finished }.Contains));
        }
    }
}
