/*
 * Sets up, for each test, a customer, a currency, a recurring monthly item priced 10, and a
 * non-recurring ten-day item. It also creates two subscriptions that share a friendly id: one in
 * state "Renewal" due 30 days ago, and a current "OK" one due in 20 days. The current one points
 * to the earlier one and carries a domain name and a delivery date attribute. The first test
 * finds, updates and suspends the current subscription, commits, and reads the result in a second
 * SDK context. The second test drives renewal, upgrade, renewal check, notification, the
 * termination-notice extension and a post-provisioning mail through a mocked billing API whose
 * create calls save straight to the database. TestProvisioningPlugin is stored under
 * "Provisioning"; it answers custom actions with an empty dictionary, and its other members throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Moq;
using NHibernate.Criterion;
using Selmevik.Billing.Core.DataLayer;
using Selmevik.Billing.Core.DataLayer.Entities;
using Selmevik.Billing.Core.Sdk;
using Selmevik.Billing.Core.Sdk.BusinessLogic;
using Selmevik.Billing.Core.Sdk.BusinessObjects;
using Selmevik.Billing.Core.Sdk.Plugins;
using Xunit;
using Stored = Selmevik.Billing.Core.Sdk.SelmevikAccountApi;
using Selmevik.Tests.DataLayer;

namespace Selmevik.Tests.Sdk
{
    /// <summary>
    /// The provisioning plug-in that selmevikBilling names ("Provisioning"); asked here only for the
    /// local registry status of domains, of which it knows none.
    /// </summary>
    public class TestProvisioningPlugin : IProvisioningPlugin
    {
        public string Name { get; set; }

        public ISelmevikBillingApi SelmevikBillingApi { get; set; }

        /// <summary>
        /// Any action, whatever its name or properties, gets an empty map back, so no domain has a
        /// status.
        /// </summary>
        public object ExecuteCustomAction(string actionName, Dictionary<string, object> properties)
        {
            return new Dictionary<Guid, int>();
        }

        /// <summary>
        /// These members throw, so a test fails at once if it reaches any provisioning step other
        /// than a custom action.
        /// </summary>
        public List<ProvisioningUnit> GetPackages() => throw new NotSupportedException();
        public void AddPackage(Subscription subscription, Dictionary<string, object> additionalData) => throw new NotSupportedException();
        public void RenewPackage(Subscription subscription, Dictionary<string, object> additionalData) => throw new NotSupportedException();
        public void PrepareProvisioning(Subscription subscription, Dictionary<string, object> additionalData) => throw new NotSupportedException();
        public void DeletePackage(Subscription subscription, Dictionary<string, object> additionalData) => throw new NotSupportedException();
        public void ChangePackageStatus(Subscription subscription, string statusName, Dictionary<string, object> additionalData) => throw new NotSupportedException();
        public void ChangePackage(Subscription fromSubscription, Subscription toSubscription, Dictionary<string, object> additionalData) => throw new NotSupportedException();
        public string GetPackageStatus(Subscription subscription, Dictionary<string, object> additionalData) => throw new NotSupportedException();
        public List<ProvisioningUnit> GetPackagesByAccount(string accountName, Dictionary<string, object> additionalData) => throw new NotSupportedException();
        public void ValidateOrder(Selmevik.Billing.Core.Sdk.BusinessObjects.Order order) => throw new NotSupportedException();
        public bool IsPossibleToChangePackage(Subscription mainSubscription, Subscription newSubscription, out IList<ServiceStatus> serviceStatuses, out IList<ServiceStatus> extensionServiceStatuses) => throw new NotSupportedException();
        public List<bool> IsSubscriptionTerminationPossible(List<Subscription> subscriptions, string accountName) => throw new NotSupportedException();
    }

    /// <summary>
    /// A customer's monthly subscription (renewing an earlier one) looked up, updated, renewed,
    /// upgraded, checked and notified for renewal, extended over the termination notice period and
    /// announced by mail.
    /// </summary>
    public class SubscriptionTests
    {
        /// <summary>
        /// Static, so the flag outlives the new instance that xUnit creates for each test and the
        /// plug-in row is saved only on the first construction.
        /// </summary>
        private static bool provisioningPluginSaved;
        /// <summary>
        /// Suffix on names, codes and attribute types, so rows from one test never match another
        /// test's queries.
        /// </summary>
        private readonly string unique = Guid.NewGuid().ToString("N");
        /// <summary>
        /// Its ParentAccountId is used as the owning and creating account for the subscriptions,
        /// the templates and the mail lookup.
        /// </summary>
        private readonly Stored.Account customer;
        private readonly CurrencyData currency;
        private readonly ItemData monthly, daily;
        private readonly SubscriptionData previous, current;

        public SubscriptionTests()
        {
            customer = TestSupport.NewCustomer("subscriber-" + unique);
            currency = new CurrencyData(unique, "¤") { Name = "Test", IsActive = true };
            // Recurring with one month between renewals; its single price of 10 is the total
            // expected on the termination-notice invoice.
            monthly = new ItemData("Disk", "Hosting-" + unique) { ArticleNumber = "M-" + unique, Recurring = true, RenewalPeriod = 1, RenewalPeriodUnit = "Month" };
            monthly.Prices = new List<ItemPriceData> { new ItemPriceData { Item = monthly, Currency = currency, Value = 10m } };
            // Not recurring, renewed every 10 days; the upgrade is expected to be due 10 days from
            // today.
            daily = new ItemData("Trial", "Hosting-" + unique) { ArticleNumber = "D-" + unique, RenewalPeriod = 10, RenewalPeriodUnit = "Day" };
            // Due 30 days ago, so it started about two months ago; the renewal check relies on
            // this date.
            previous = NewSubscription("Renewal", DateTime.Today.AddDays(-30));
            // The currency and items are saved before the subscription that refers to them.
            Database.Save(currency, monthly, daily, previous);
            if (!provisioningPluginSaved)
            {
                // Plug-in names are unique in the table: the row is saved once for all the tests.
                Database.Save(new PluginData("Provisioning", typeof(TestProvisioningPlugin).AssemblyQualifiedName, true));
                provisioningPluginSaved = true;
            }
            // Due in 20 days, inside the notification window of today to 40 days ahead.
            current = NewSubscription("OK", DateTime.Today.AddDays(20));
            // Linking back to the earlier subscription lets the renewal check find this one
            // through the previous renewal.
            current.OldSubscription = previous.Id;
            current.CustomAttributes.Add(new SubscriptionCustomAttributeData("DomainName", unique + ".example", current));
            // Stored as yyyyMMdd of the due date; the renewal copy is expected to carry the
            // renewed date instead.
            current.CustomAttributes.Add(new SubscriptionCustomAttributeData("DeliveryDate", current.NextRenewalDate.ToString("yyyyMMdd"), current));
            // A translation of Item.Name into the customer's language, from which the lookup with
            // a language id is expected to read ItemName "Disk".
            Database.Save(current, new InternationalData { EntityFieldName = "Item.Name", ExternalId = monthly.Id, Language = customer.DefaultLanguageId, Value = "Disk" });
        }

        /// <summary>
        /// Both subscriptions share the friendly id, so ListSubscriptionsByFriendlyId finds two.
        /// Each starts one month before its due date and expires on it.
        /// </summary>
        private SubscriptionData NewSubscription(string state, DateTime due)
        {
            return new SubscriptionData("Disk", state, "Hosting")
            {
                FriendlyId = "S-" + unique, CustomerId = customer.Id, Account = customer.ParentAccountId, CreatedByAccount = customer.ParentAccountId,
                Item = monthly, Currency = currency.Code, Quantity = 1m, Recurring = true, ProvisioningStatus = Subscription.ProvisioningStatusProvisioned,
                StartDate = due.AddMonths(-1), NextRenewalDate = due, ExpirationDate = due, RenewalPeriod = 1, RenewalPeriodUnit = "Month",
                CustomAttributes = new List<SubscriptionCustomAttributeData>()
            };
        }

        [Fact]
        public void SubscriptionsAreFoundUpdatedAndChangeState()
        {
            // This context commits, so the second context can read the update and the state
            // change.
            TestSupport.InSdkContext(() =>
            {
                var account = AccountsHelper.GetAccount(customer.Id);
                // The assertions expect the second argument to keep only the listed states and the
                // third to exclude them.
                Assert.Equal(current.Id, SubscriptionHelper.GetSubscriptions(account, new[] { "OK" }, null).Single().Id);
                Assert.Equal(previous.Id, SubscriptionHelper.GetSubscriptions(account, null, new[] { "OK" }).Single().Id);
                Assert.Equal(2, SubscriptionHelper.GetSubscriptionsByIds(new List<Guid> { previous.Id, current.Id }, customer.DefaultLanguageId).Count);
                Assert.Equal(2, SubscriptionHelper.ListSubscriptionsByFriendlyId("S-" + unique).Count);
                Assert.Equal(current.Id, SubscriptionHelper.GetSubscriptionsByCustomAttribute(customer.Id, "DomainName", unique + ".example").Single().Id);

                Subscription loaded = SubscriptionHelper.GetSubscriptionById(current.Id);
                Assert.Equal("Disk", loaded.ItemName);
                loaded.Description = "Bigger disk";
                // The second context expects this to be the only price, with the value 12.
                loaded.SubscriptionPrices.Add(new SubscriptionPrice { CurrencyId = currency.Id, Description = "Monthly", Value = 12m });
                SubscriptionHelper.UpdateSubscription(loaded);
                SubscriptionHelper.ChangeSubscriptionState(new List<Subscription> { loaded }, "Suspended");
            }, commit: true);

            TestSupport.InSdkContext(() =>
            {
                Subscription updated = SubscriptionHelper.GetSubscriptionById(current.Id, customer.DefaultLanguageId);
                Assert.Equal(new[] { "Bigger disk", "Suspended", "Disk" }, new[] { updated.Description, updated.State, updated.ItemName });
                Assert.Equal(12m, updated.SubscriptionPrices.Single().Value);
                // An id that was never stored is expected to make the update throw
                // ArgumentException.
                Assert.Throws<ArgumentException>(() => SubscriptionHelper.UpdateSubscription(new Subscription { Id = Guid.NewGuid() }));
            });
        }

        [Fact]
        public void SubscriptionIsRenewedUpgradedNotifiedAndAnnounced()
        {
            var api = new Mock<ISelmevikBillingApi>();
            // The lambda reads the item at call time, inside the SDK context, rather than when the
            // setup is made.
            api.Setup(a => a.GetItem(monthly.Id)).Returns(() => ItemHelper.GetItem(monthly.Id));
            api.Setup(a => a.GetCurrencyByCode(currency.Code)).Returns(new Currency { DataObject = currency });
            // The billing service stores what it is handed.
            api.Setup(a => a.CreateSubscription(It.IsAny<Subscription>(), It.IsAny<Subscription>(), false)).Returns((Subscription s, Subscription old, bool invoicing) =>
            {
                // Takes the entity behind the business object, attaches the stored item, saves it,
                // and copies the generated id back so later lookups find it.
                SubscriptionData data = s.DataObject;
                data.Item = monthly;
                Database.Save(data);
                s.Id = data.Id;
                return s;
            });
            // Invoices are saved the same way, so InvoiceHelper can read back the total of the
            // notice invoice.
            api.Setup(a => a.CreateInvoice(It.IsAny<Invoice>(), false)).Returns((Invoice i, bool append) =>
            {
                InvoiceData data = i.DataObject;
                Database.Save(data);
                i.Id = data.Id;
                return i;
            });
            // The mail for action "Create" is expected to use these templates, named by the item's
            // article number, the action and PROVISIONED; the $...$ placeholders are filled from
            // the subscription and the customer.
            Database.Save(
                new TemplateData("M-" + unique + "_Create_PROVISIONED_Subject", "Ready: $Subscription.Description$", "Mail", "Subject", customer.DefaultLanguageId, customer.ParentAccountId),
                new TemplateData("M-" + unique + "_Create_PROVISIONED_Body", "Dear $Customer.Name$", "Mail", "Body", customer.DefaultLanguageId, customer.ParentAccountId));

            TestSupport.InSdkContext(() =>
            {
                Subscription subscription = SubscriptionHelper.GetSubscriptionById(current.Id);
                // due is 20 days from today; renewed is one month after it.
                DateTime due = subscription.NextRenewalDate, renewed = due.AddMonths(1);
                // Three Day units add three days, while a zero period leaves the date as it is.
                Assert.Equal(due.AddDays(3), SubscriptionHelper.CalculateNextRenewalDate(due, 3, "Day"));
                Assert.Equal(due, SubscriptionHelper.CalculateNextRenewalDate(due, 0, "Month"));

                Subscription renewal = SubscriptionHelper.PrepareSubscriptionForRenewal(subscription);
                // The renewal starts where the old period ends and runs for one month.
                Assert.Equal(new[] { due, renewed, renewed }, new[] { renewal.StartDate, renewal.NextRenewalDate, renewal.ExpirationDate });
                Assert.Equal(new[] { "Extend", Subscription.ProvisioningStatusPrepared, renewed.ToString("yyyyMMdd") }, new[] { renewal.State, renewal.ProvisioningStatus, renewal.CustomAttributes["DeliveryDate"] });
                // The original keeps its old delivery date, so the renewal was built on a copy of
                // the attributes.
                Assert.Equal(due.ToString("yyyyMMdd"), subscription.CustomAttributes["DeliveryDate"]);

                // From a one-off item to one renewed every 10 days: counted from today.
                Subscription upgrade = SubscriptionHelper.PrepareSubscriptionForUpgrade(new Subscription { ItemId = daily.Id, CustomerId = customer.Id }, new Subscription { ItemId = daily.Id });
                Assert.Equal(DateTime.Today.AddDays(10), upgrade.NextRenewalDate);

                // The earlier subscription was renewed 30 days ago: this one is due for a check until it is marked checked.
                string[] categories = { monthly.Category };
                // The earlier renewal, 30 days ago, falls in the window from 60 days ago to today;
                // the unique mark name keeps other tests' marks out.
                Func<List<Subscription>> check = () => SubscriptionHelper.GetSubscriptionsForRenewalCheck("OK", "Renewal", DateTime.Today.AddDays(-60), DateTime.Today, categories, "Extend", "Checked-" + unique);
                Assert.Equal(current.Id, check().Single().Id);
                // Saving the mark attribute with a timestamp is expected to drop the subscription
                // from the check.
                Database.Save(new SubscriptionCustomAttributeData("Checked-" + unique, due.ToString("yyyy-MM-dd HH:mm:ss"), current));
                Assert.Empty(check());

                // The due date, 20 days ahead, lies inside the 40-day window; the unique
                // notification type keeps other tests' notices out.
                Func<List<Subscription>> notify = () => SubscriptionHelper.GetSubscriptionsForRenewalNotification("Notice-" + unique, null, null, DateTime.Today, DateTime.Today.AddDays(40), categories);
                Assert.Equal(current.Id, notify().Single().Id);
                // A notification of that type already sent is expected to exclude the
                // subscription.
                Database.Save(new SubscriptionNotificationData { Subscription = current, Type = "Notice-" + unique, TimeStamp = DateTime.Now });
                Assert.Empty(notify());

                // The mock saves the new subscription and its invoice; the invoice total matches
                // the monthly price of 10 for quantity 1.
                Subscription notice = SubscriptionHelper.AddSubscriptionForTerminationNoticePeriod(subscription, api.Object);
                Assert.Equal(new[] { due, renewed }, new[] { notice.StartDate, notice.NextRenewalDate });
                Assert.Equal(10m, InvoiceHelper.GetById(SubscriptionHelper.GetSubscriptionById(notice.Id).InvoiceId).Total);

                SubscriptionHelper.SendPostProvisioningMessage(subscription, "Create");
            });

            using (var session = SessionManager.Instance.OpenSession())
            {
                // UniqueResult expects at most one mail row for this reseller; the fresh session
                // reads it after the SDK context has ended.
                BulkSendStatusData mail = session.CreateCriteria<BulkSendStatusData>().Add(Restrictions.Eq("ExternalId", customer.ParentAccountId)).UniqueResult<BulkSendStatusData>();
                // The subject shows $Subscription.Description$ replaced by "Disk" and the body
                // shows the customer's name.
                Assert.Equal(new[] { "reseller-subscriber-" + unique + "@mail.example", "Ready: Disk", "Dear subscriber-" + unique }, new[] { mail.Recipient, mail.Subject, mail.Body });
            }
        }
    }
}
