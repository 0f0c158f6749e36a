/*
 * Builds a three-level upgrade group whose name and item ids are new for each test instance. The
 * first test runs the group through create, read, rename and delete, each in an Sdk context of its
 * own. The second test creates the group and asks for the options of a subscription on the middle
 * item. A mocked billing API supplies the item, the customer's other subscriptions and the upgrade
 * order whose amounts the options carry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Moq;
using Selmevik.Billing.Core.DataLayer.Entities;
using Selmevik.Billing.Core.Sdk;
using Selmevik.Billing.Core.Sdk.BusinessLogic;
using Selmevik.Billing.Core.Sdk.BusinessObjects;
using Selmevik.Billing.Core.Sdk.SelmevikAccountApi;
using Xunit;
using Selmevik.Tests.DataLayer;

namespace Selmevik.Tests.Sdk
{
    /// <summary>
    /// UpgradeDowngradeHelper keeps upgrade groups and gives a subscription its upgrade and
    /// downgrade options within them.
    /// </summary>
    public class UpgradeTests
    {
        /// <summary>
        /// xUnit makes a new instance per test, so each test gets its own item ids and group name.
        /// </summary>
        private readonly Guid low = Guid.NewGuid(), middle = Guid.NewGuid(), high = Guid.NewGuid();
        private readonly string name = "group-" + Guid.NewGuid().ToString("N");

        public UpgradeTests()
        {
            TestSupport.Start();
        }

        /// <summary>
        /// Three levels: the middle item may move both ways, to the low item by a downgrade and to
        /// the high item by an upgrade.
        /// </summary>
        private UpgradeGroup NewGroup()
        {
            // Flags pair up: the low item is a downgrade target of the downgradeable middle item,
            // and the high item is an upgrade target of the upgradeable middle one.
            var group = new UpgradeGroup { Name = name };
            group.Items.Add(new UpgradeGroupMember { ItemId = low, UpgradeLevel = 1, DowngradeableFrom = true });
            group.Items.Add(new UpgradeGroupMember { ItemId = middle, UpgradeLevel = 2, Upgradeable = true, Downgradeable = true });
            group.Items.Add(new UpgradeGroupMember { ItemId = high, UpgradeLevel = 3, UpgradeableFrom = true });
            return group;
        }

        [Fact]
        public void UpgradeGroupsAreCreatedReadRenamedAndDeleted()
        {
            var helper = new UpgradeDowngradeHelper();
            TestSupport.InSdkContext(() =>
            {
                UpgradeGroup created = helper.CreateUpgradeGroup(NewGroup());
                Assert.NotEqual(Guid.Empty, created.Id);
                // A second group built the same way is expected to be refused with an exception.
                Assert.ThrowsAny<Exception>(() => helper.CreateUpgradeGroup(NewGroup()));
            });

            // Reading in a new context means the group is found from storage, not from the context
            // that created it.
            UpgradeGroup stored = TestSupport.InSdkContext(() => helper.GetAllUpgradeGroups().Single(g => g.Name == name));
            // Sorted by level, the items come back as low, middle, high.
            Assert.Equal(new[] { low, middle, high }, TestSupport.InSdkContext(() => helper.GetUpgradeGroup(stored.Id)).Items.OrderBy(i => i.UpgradeLevel).Select(i => i.ItemId));

            stored.Name = name + "-renamed";
            TestSupport.InSdkContext(() => helper.UpdateUpgradeGroup(stored));
            Assert.Equal(name + "-renamed", TestSupport.InSdkContext(() => helper.GetUpgradeGroup(stored.Id)).Name);

            TestSupport.InSdkContext(() => helper.DeleteUpgradeGroup(stored));
            // After deletion, looking up the old id gives null.
            Assert.Null(TestSupport.InSdkContext(() => helper.GetUpgradeGroup(stored.Id)));
        }

        [Fact]
        public void OptionsAreTheDowngradesTheCurrentItemAndThePricedUpgrades()
        {
            var customer = new AccountDetailsData { AccountId = Guid.NewGuid(), StatusUntil = DateTime.Today };
            Database.Save(customer);
            // The subscription sits on the middle item in state OK, so both directions are open to
            // it.
            var subscription = new Subscription
            {
                ItemId = middle, CustomerId = customer.AccountId, State = "OK", FriendlyId = name,
                NextRenewalDate = DateTime.Today.AddDays(30), ExpirationDate = DateTime.Today.AddDays(30)
            };
            subscription.CustomAttributes["PackageId"] = "package";
            // Price 30 less discount 5 at quantity 1 gives a subtotal of 25; 10 % VAT on the
            // amount only gives 2.5; and the order total is 27.5.
            var upgradeLine = new OrderLine { ItemId = high, Price = 30, Discount = 5, Quantity = 1 };
            upgradeLine.Taxes.Add(new OrderLineTax { Name = "VAT", Percent = 10, ApplyToAmountOnly = true });
            var upgradeOrder = new Order { OrderLines = new List<OrderLine> { upgradeLine }, Total = 27.5m };

            var api = new Mock<ISelmevikBillingApi>();
            // The current item is returned as recurring.
            api.Setup(a => a.GetItem(middle)).Returns(new Item { Id = middle, Recurring = true });
            // The customer has no other subscriptions.
            api.Setup(a => a.GetSubscriptionsForCustomer(It.IsAny<Account>(), It.IsAny<string[]>(), It.IsAny<string[]>())).Returns(new List<Subscription>());
            // An order is mocked only for a move to the high item, so only the upgrade option
            // carries prices.
            api.Setup(a => a.CreateUpgradeOrder(subscription, It.Is<Subscription>(s => s.ItemId == high))).Returns(upgradeOrder);

            var helper = new UpgradeDowngradeHelper();
            IList<UpgradeGroupMember> options = TestSupport.InSdkContext(() =>
            {
                // The group is created in the same context in which the options are read.
                helper.CreateUpgradeGroup(NewGroup());
                return helper.GetUpgradeDowngradeOptions(subscription, api.Object);
            });

            // Options hold the downgrade, the current item and the upgrade, ordered by level.
            Assert.Equal(new[] { low, middle, high }, options.Select(o => o.ItemId));
            Assert.Equal(new[] { 1, 2, 3 }, options.Select(o => o.UpgradeLevel));
            // Index 2 is the high item, the only priced option.
            UpgradeGroupMember upgrade = options[2];
            Assert.Same(upgradeOrder, upgrade.UpgradeOrder);
            // The subtotal 25 is 30 less the discount of 5; the tax of 2.5 is 10 % of 25.
            Assert.Equal(25m, upgrade.SubtotalAmount);
            Assert.Equal("VAT", upgrade.TaxName);
            Assert.Equal(2.5m, upgrade.TaxAmount);
            Assert.Equal(27.5m, upgrade.TotalAmount);

            // A subscription that is not in state OK may only keep its item.
            subscription.State = "Suspended";
            // In state Suspended, only the current middle item is offered.
            Assert.Equal(new[] { middle }, TestSupport.InSdkContext(() => helper.GetUpgradeDowngradeOptions(subscription, api.Object)).Select(o => o.ItemId));
        }
    }
}
