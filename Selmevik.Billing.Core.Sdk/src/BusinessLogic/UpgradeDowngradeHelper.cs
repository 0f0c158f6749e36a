namespace Selmevik.Billing.Core.Sdk.BusinessLogic
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Selmevik.Billing.Core.Sdk.BusinessObjects;
    using Selmevik.Billing.Core.Sdk.Plugins;
    using Selmevik.Billing.Core.DataLayer.Entities;
    using Selmevik.Billing.Core.DataLayer.Repositories;
    using Selmevik.Billing.Core.DataLayer;
    using Selmevik.Common;
    using NHibernate;

    /// <summary>
    /// Helper class for upgrades and downgrades of subscriptions.
    /// </summary>
    public class UpgradeDowngradeHelper
    {
        #region Public members - services

        /// <summary>
        /// Returns list of upgrade/downgrade options for provided <c>Subscription</c>.
        /// </summary>
        /// <param name="subscription">Subscription to return upgrade/downgrade options</param>
        /// <param name="billingApi">Billing API used to calculate upgrade orders</param>
        /// <returns>List of <c>UpgradeGroupMember</c></returns>
        public IList<UpgradeGroupMember> GetUpgradeDowngradeOptions(Subscription subscription, ISelmevikBillingApi billingApi)
        {
            // Invalid subscriptions, and customers pending termination, get a one-element list
            // holding only the current item. They get no prices and no upgrade levels.
            if (!this.IsSubscriptionValid(subscription, billingApi) || AccountsHelper.IsPendingTermination(subscription.CustomerId))
            {
                return this.GetReturnValueForInvalidSubscription(subscription);
            }

            IList<UpgradeGroupMember> result = null;
            using (UpgradeGroupRepository upgradeGroupRepository = new UpgradeGroupRepository())
            {
                IList<UpgradeGroupData> upgradeGroupData = upgradeGroupRepository.GetGroupsContainingItem(subscription.ItemId);

                IList<UpgradeGroup> groups = ConvertToBusinessObjects(upgradeGroupData);

                if (groups.Count > 0)
                {
                    IList<UpgradeGroupMember> downgradeOptions;
                    IList<UpgradeGroupMember> upgradeOptions;

                    this.GetAllTransitionItems(groups, subscription.ItemId, out downgradeOptions, out upgradeOptions);
                    result = new List<UpgradeGroupMember>();

                    // The current item is taken from the first group only. If it appears in
                    // several groups, its level and flags come from that group.
                    UpgradeGroupMember currentItem = groups[0].Items.Where(i => i.ItemId == subscription.ItemId).FirstOrDefault();
                    foreach (var upgradeOption in upgradeOptions)
                    {
                        var upgradeSubscription = new Subscription() { ItemId = upgradeOption.ItemId };
                        // Each upgrade option gets a real upgrade order from the billing API. The
                        // order's first line supplies the price breakdown and the order supplies
                        // the total.
                        var order = billingApi.CreateUpgradeOrder(subscription, upgradeSubscription);
                        var orderLine = order.OrderLines.FirstOrDefault();
                        if (orderLine == null)
                        {
                            throw new Exception(string.Format("Cannot calculate upgrade cost for item id {0}", upgradeOption.ItemId));
                        }

                        upgradeOption.ProratedPrice = orderLine.Price;
                        upgradeOption.Discount = orderLine.Discount;
                        upgradeOption.SubtotalAmount = orderLine.ItemSubtotal();
                        // Taxes must hold at least one entry; an empty list makes FirstOrDefault
                        // return null and the Name access throws.
                        upgradeOption.TaxName = orderLine.Taxes.FirstOrDefault().Name;
                        upgradeOption.TaxAmount = orderLine.ItemTaxAmount();
                        upgradeOption.TotalAmount = order.Total;
                        upgradeOption.UpgradeOrder = order;
                        // A negative total for any upgrade makes the whole subscription count as
                        // invalid. The caller then gets the single-item fallback, and options
                        // priced before this one are dropped.
                        if (upgradeOption.TotalAmount < 0)
                        {
                            return this.GetReturnValueForInvalidSubscription(subscription);
                        }
                    }

                    // UpgradeLevel is renumbered from 1 into one sequence: downgrades first, then
                    // the current item, then upgrades by rising total. For example, two downgrades
                    // and three upgrades give 1–2, 3 for the current item, and 4–6.
                    var level = 1;
                    foreach (var item in downgradeOptions)
                    {
                        result.Add(item);
                        item.UpgradeLevel = level++;
                    }

                    result.Add(currentItem);
                    currentItem.UpgradeLevel = level++;

                    // Upgrades are ranked by what the customer would pay now, not by their stored
                    // group level.
                    foreach (var item in upgradeOptions.OrderBy(member => member.TotalAmount))
                    {
                        result.Add(item);
                        item.UpgradeLevel = level++;
                    }
                }
            }

            // Stays null when the item belongs to no upgrade group, which differs from the
            // one-element list returned for invalid subscriptions.
            return result;
        }

        /// <summary>
        /// Asks the provisioning plugin whether the package can change. For each unsupported
        /// extension, it attaches the id of the customer's matching extension subscription so that
        /// subscription can be dealt with.
        /// </summary>
        public UpgradeDowngradeCheckStatus UpgradeGroupMemberCheckDowngradeOption(IProvisioningPlugin provisioningPlugin, Subscription currentSubscription, Subscription newSubscription)
        {
            var checkStatus = new UpgradeDowngradeCheckStatus();
            IList<ServiceStatus> unsupportedCorePackages;
            IList<ServiceStatus> unsupportedExtensionsPackages;
            checkStatus.UpgradeDowngradePossible = provisioningPlugin.IsPossibleToChangePackage(currentSubscription, newSubscription, out unsupportedCorePackages, out unsupportedExtensionsPackages);

            checkStatus.UnsupportedServices = unsupportedCorePackages.ToArray();
            foreach (var service in unsupportedExtensionsPackages)
            {
                // Each unsupported extension must carry a string "PackageExtensionId" in
                // AdditionalInfo. The cast or the lookup fails if it is missing.
                var extensionSubscription = SubscriptionHelper.GetSubscriptionsByCustomAttribute(currentSubscription.CustomerId, "PackageExtensionId", (string)service.AdditionalInfo["PackageExtensionId"]).FirstOrDefault();
                if (extensionSubscription != null)
                {
                    // Add throws if "SubscriptionId" is already present in AdditionalInfo.
                    service.AdditionalInfo.Add("SubscriptionId", extensionSubscription.Id);
                }
            }

            checkStatus.UnsupportedExtensionServices = unsupportedExtensionsPackages.ToArray();

            return checkStatus;
        }

        /// <summary>
        /// Creates new <c>UpgradeGroup</c>.
        /// </summary>
        /// <param name="upgradeGroup">New instance of <c>UpgradeGroup</c></param>
        /// <returns>Newly created instance of <c>UpgradeGroup</c></returns>
        /// <exception cref="T:System.ArgumentNullException">If provided <c>uppgradeGroup</c> is null.</exception>
        /// <exception cref="T:System.Exception">If group with provided name already exists in system.</exception>
        /// <exception cref="T:System.Exception">If item is not upgradeable or item cannot be upgraded into any other item.</exception>
        public UpgradeGroup CreateUpgradeGroup(UpgradeGroup upgradeGroup)
        {
            this.ValidateUpdateGroup(upgradeGroup);

            InTransaction(() =>
            {
                using (UpgradeGroupRepository upgradeGroupRepository = new UpgradeGroupRepository())
                {
                    // Names must be unique across all groups; any existing group with the same name
                    // blocks creation.
                    if (upgradeGroupRepository.GetByName(upgradeGroup.Name).Count > 0)
                    {
                        throw new Exception(string.Format("Upgrade group with name {0} already exists", upgradeGroup.Name));
                    }

                    UpgradeGroupData upgradeGroupData = ConvertUpgradeGroupToDataObject(upgradeGroup);

                    upgradeGroupRepository.Save(upgradeGroupData);

                    // Re-read from the saved data object so the returned group carries the values as
                    // saved.
                    upgradeGroup = ConvertUpgradeGroupToBusinessObject(upgradeGroupData);
                }
            });

            return upgradeGroup;
        }

        /// <summary>
        /// Updates provided instance of <c>UpgradeGroup</c>.
        /// </summary>
        /// <param name="upgradeGroup">Instance to update</param>
        /// <exception cref="T:System.ArgumentNullException">If provided <c>uppgradeGroup</c> is null or does not exist in system.</exception>
        /// <exception cref="T:System.Exception">If group with provided name already exists in system.</exception>
        /// <exception cref="T:System.Exception">If item is not upgradeable or item cannot be upgraded into any other item.</exception>
        public void UpdateUpgradeGroup(UpgradeGroup upgradeGroup)
        {
            this.ValidateUpdateGroup(upgradeGroup);

            InTransaction(() =>
            {
                using (UpgradeGroupRepository upgradeGroupRepository = new UpgradeGroupRepository())
                {
                    // The group's own record is excluded, so it may keep its current name.
                    bool upgradeGroupsWithSameName = upgradeGroupRepository.GetByName(upgradeGroup.Name).Any(g => g.Id != upgradeGroup.Id);
                    if (upgradeGroupsWithSameName)
                    {
                        throw new Exception(string.Format("Upgrade group with name {0} already exists in system.", upgradeGroup.Name));
                    }

                    UpgradeGroupData upgradeGroupData = upgradeGroupRepository.GetById(upgradeGroup.Id);

                    // Member rows are rebuilt from scratch, and the new rows carry no Id.
                    UpdateUpgradeGroupData(upgradeGroup, upgradeGroupData);

                    upgradeGroupRepository.Save(upgradeGroupData);
                }
            });
        }

        /// <summary>
        /// Deletes provided instance of <c>UpgradeGroup</c>.
        /// </summary>
        /// <param name="upgradeGroup">Instance to delete</param>
        public void DeleteUpgradeGroup(UpgradeGroup upgradeGroup)
        {
            InTransaction(() =>
            {
                using (UpgradeGroupRepository upgradeGroupRepository = new UpgradeGroupRepository())
                {
                    UpgradeGroupData upgradeGroupData = upgradeGroupRepository.GetById(upgradeGroup.Id);

                    upgradeGroupRepository.Delete(upgradeGroupData);
                }
            });
        }

        /// <summary>
        /// Returns instance of <c>UpgradeGroup</c> with provided id.
        /// </summary>
        /// <param name="upgradeGroupId">Id of upgrade group</param>
        /// <returns>Instance of upgrade group with provided id,
        /// or null if upgrade group with provided does not exist</returns>
        public UpgradeGroup GetUpgradeGroup(Guid upgradeGroupId)
        {
            UpgradeGroup result = null;

            using (UpgradeGroupRepository upgradeGroupRepository = new UpgradeGroupRepository())
            {
                UpgradeGroupData upgradeGroup = upgradeGroupRepository.GetById(upgradeGroupId);

                result = ConvertUpgradeGroupToBusinessObject(upgradeGroup);
            }

            return result;
        }

        /// <summary>
        /// Returns list of upgrade groups for provided <c>Item</c>.
        /// </summary>
        /// <param name="item">Item to retirve upgrade groups for.</param>
        /// <returns>List of upgrade groups for provided item</returns>
        public IList<UpgradeGroup> GetUpgradeGroups(Item item)
        {
            IList<UpgradeGroup> result = null;

            using (UpgradeGroupRepository upgradeGroupRepository = new UpgradeGroupRepository())
            {
                IList<UpgradeGroupData> upgradeGroupData = upgradeGroupRepository.GetGroupsContainingItem(item.Id);

                result = ConvertToBusinessObjects(upgradeGroupData);
            }

            return result;
        }

        public IList<UpgradeGroup> GetAllUpgradeGroups()
        {
            IList<UpgradeGroup> result = null;

            using (UpgradeGroupRepository upgradeGroupRepository = new UpgradeGroupRepository())
            {
                IList<UpgradeGroupData> upgradeGroupData = upgradeGroupRepository.GetAll();

                result = ConvertToBusinessObjects(upgradeGroupData);
            }

            return result;
        }

        #endregion

        #region Private members

        /// <summary>
        /// Runs the change in the transaction of the execution context's DbManager, which it
        /// commits when this call began it: changes reach the database only on a commit. A
        /// transaction of an outer caller is left for that caller to commit.
        /// </summary>
        private static void InTransaction(Action change)
        {
            bool disposeExecutionContext = ExecutionContextHelper.PrepareContext();
            bool weStartedTransaction = false;
            ITransaction transaction = null;
            try
            {
                transaction = ExecutionContext.Current.Extension<DbManager>().GetTransaction(true, out weStartedTransaction);
                change();
                if (weStartedTransaction)
                {
                    transaction.Commit();
                }
            }
            finally
            {
                // A transaction begun here that did not commit is rolled back.
                if (weStartedTransaction && transaction.IsActive)
                {
                    transaction.Rollback();
                }
                if (disposeExecutionContext)
                {
                    ExecutionContext.Current.Dispose();
                }
            }
        }

        /// <summary>
        /// Validates potentially updated instance of <c>UpgradeGroup</c>.
        /// </summary>
        /// <param name="upgradeGroup">Instance to validate</param>
        /// <exception cref="T:System.ArgumentNullException">If provided <c>uppgradeGroup</c> is null.</exception>
        /// <exception cref="T:System.ArgumentException">If <c>Items</c> is empty list or it is null.</exception>
        /// <exception cref="T:System.Exception">If item is not upgradeable, downgradeable, cannot be upgraded into or from, and downgraded into or from another item.</exception>
        private void ValidateUpdateGroup(UpgradeGroup upgradeGroup)
        {
            if (upgradeGroup == null)
            {
                throw new ArgumentNullException("upgradeGroup");
            }

            if (upgradeGroup.Items == null || upgradeGroup.Items.Count == 0)
            {
                throw new ArgumentException("Items property must be set.", "upgradeGroup");
            }

            // A member with all four flags false could never take part in any transition, so such
            // a group is rejected.
            UpgradeGroupMember result = upgradeGroup.Items.Where(i => !i.Upgradeable && !i.Downgradeable && !i.UpgradeableFrom && !i.DowngradeableFrom).FirstOrDefault();
            if (result != null)
            {
                throw new Exception(string.Format("Item {0} is not upgradeable, downgradeable, cannot be upgraded into or from, and downgraded into or from another item.", result.ItemId));
            }

            foreach (var groupMember in upgradeGroup.Items)
            {
                // Direct options come from the supplied group as it will be saved, and existing
                // options from the stored groups. Comparing the two catches ordering conflicts
                // between groups that share an item.
                IList<UpgradeGroupMember> directDowngradeOptions = this.GetTransitionItems(upgradeGroup, groupMember.ItemId, false);
                IList<UpgradeGroupMember> directUpgradeOptions = this.GetTransitionItems(upgradeGroup, groupMember.ItemId, true);

                IList<UpgradeGroup> currentUpgradeGroups;

                using (UpgradeGroupRepository upgradeGroupRepository = new UpgradeGroupRepository())
                {
                    // The stored groups can include the group being updated, so its old ordering
                    // also counts as existing options.
                    IList<UpgradeGroupData> currentUpgradeGroupData = upgradeGroupRepository.GetGroupsContainingItem(groupMember.ItemId);

                    currentUpgradeGroups = ConvertToBusinessObjects(currentUpgradeGroupData);
                }

                IList<UpgradeGroupMember> existDowngradeOptions;
                IList<UpgradeGroupMember> existUpgradeOptions;

                this.GetAllTransitionItems(currentUpgradeGroups, groupMember.ItemId, out existDowngradeOptions, out existUpgradeOptions);

                // An item that is already an upgrade option for this member in a stored group must
                // not become a downgrade option in the supplied group, or the two groups would
                // rank the pair in opposite directions.
                result = existUpgradeOptions.Join(directDowngradeOptions, existMember => existMember.ItemId, directMember => directMember.ItemId, (existMember, directMember) => new UpgradeGroupMember { ItemId = existMember.ItemId, Group = existMember.Group }).FirstOrDefault();
                if (result != null)
                {
                    throw new Exception(string.Format("Item with ItemId {0} is upgrade option for item with ItemId {1} in group {2}, but downgrade option in supplied group.", result.ItemId, groupMember.ItemId, upgradeGroup.Name));
                }

                // The mirror check: an existing downgrade option must not become an upgrade option
                // in the supplied group.
                result = existDowngradeOptions.Join(directUpgradeOptions, existMember => existMember.ItemId, directMember => directMember.ItemId, (existMember, directMember) => new UpgradeGroupMember { ItemId = existMember.ItemId, Group = existMember.Group }).FirstOrDefault();
                if (result != null)
                {
                    throw new Exception(string.Format("Group member with ItemId {0} is downgrade option for group member with ItemId {1} in group {2}, but upgrade option in supplied group.", result.ItemId, groupMember.ItemId, upgradeGroup.Name));
                }
            }
        }

        /// <summary>
        /// Converts <c>UpgradeGroup</c> business object to database object.
        /// </summary>
        /// <param name="upgradeGroup">Business object to convert</param>
        /// <returns>Converted database object</returns>
        private static UpgradeGroupData ConvertUpgradeGroupToDataObject(UpgradeGroup upgradeGroup)
        {
            UpgradeGroupData upgradeGroupData = new UpgradeGroupData
            {
                Id = upgradeGroup.Id,
                Name = upgradeGroup.Name
            };

            // Every member points back at the same data object, so the members are saved as
            // children of this group.
            upgradeGroupData.Items = upgradeGroup.Items.Select(i => UpgradeDowngradeHelper.ConvertUpgradeGroupMemberToDataObject(i, upgradeGroupData)).ToList();

            return upgradeGroupData;
        }

        /// <summary>
        /// Converts list of <c>UpgradeGroupData</c> database objects to business objects.
        /// </summary>
        /// <param name="upgradeGroupData">List of database objects to convert</param>
        /// <returns>Converted list of <c>UpgradeGroup</c></returns>
        private static IList<UpgradeGroup> ConvertToBusinessObjects(IList<UpgradeGroupData> upgradeGroupData)
        {
            // Members are sorted by UpgradeLevel, so Items[0] is the lowest level. Group is not
            // set on these members, so any option built from them has a null Group.
            IEnumerable<UpgradeGroup> boUpgradeGroups = upgradeGroupData.Select(g => new UpgradeGroup
            {
                Id = g.Id,
                Name = g.Name,
                Items = g.Items.OrderBy(i => i.UpgradeLevel).Select(i => new UpgradeGroupMember
                {
                    Id = i.Id,
                    ItemId = i.ItemId,
                    UpgradeLevel = i.UpgradeLevel,
                    Upgradeable = i.Upgradeable,
                    UpgradeableFrom = i.UpgradeableFrom,
                    Downgradeable = i.Downgradeable,
                    DowngradeableFrom = i.DowngradeableFrom
                }).ToList()
            });

            return boUpgradeGroups.ToList();
        }

        /// <summary>
        /// Converts <c>UpgradeGroupData</c> database object to business object.
        /// </summary>
        /// <param name="upgradeGroupData">Database object to convert</param>
        /// <returns>Converted <c>UpgradeGroup</c> instance</returns>
        private static UpgradeGroup ConvertUpgradeGroupToBusinessObject(UpgradeGroupData upgradeGroupData)
        {
            if (upgradeGroupData == null)
            {
                return null;
            }

            UpgradeGroup upgradeGroup = new UpgradeGroup
            {
                Id = upgradeGroupData.Id,
                Name = upgradeGroupData.Name,
            };

            // Member order here follows the stored collection; unlike ConvertToBusinessObjects it
            // is not sorted by level.
            upgradeGroup.Items = upgradeGroupData.Items.Select(i => UpgradeDowngradeHelper.ConvertUpgradeGroupMemberToBusinessObject(i, upgradeGroup)).ToList();

            return upgradeGroup;
        }

        /// <summary>
        /// Converts <c>UpgradeGroupMember</c> business object to database object.
        /// </summary>
        /// <param name="upgradeGroupMember">Business object to convert</param>
        /// <param name="upgradeGroupData">Database object of upgrade group which contain current member</param>
        /// <returns>Converted <c>UpgradeGroupMemberData</c> instance</returns>
        private static UpgradeGroupMemberData ConvertUpgradeGroupMemberToDataObject(UpgradeGroupMember upgradeGroupMember, UpgradeGroupData upgradeGroupData)
        {
            if (upgradeGroupMember == null)
            {
                return null;
            }

            return new UpgradeGroupMemberData
            {
                Id = upgradeGroupMember.Id,
                Group = upgradeGroupData,
                ItemId = upgradeGroupMember.ItemId,
                UpgradeLevel = upgradeGroupMember.UpgradeLevel,
                Downgradeable = upgradeGroupMember.Downgradeable,
                Upgradeable = upgradeGroupMember.Upgradeable,
                DowngradeableFrom = upgradeGroupMember.DowngradeableFrom,
                UpgradeableFrom = upgradeGroupMember.UpgradeableFrom
            };
        }

        /// <summary>
        /// Converts <c>UpgradeGroupMember</c> database object to business object.
        /// </summary>
        /// <param name="upgradeGroupMember">Database object to convert</param>
        /// <param name="upgradeGroup">Business object of upgrade group which contain current member</param>
        /// <returns>Converted <c>UpgradeGroupMember</c> instance</returns>
        private static UpgradeGroupMember ConvertUpgradeGroupMemberToBusinessObject(UpgradeGroupMemberData upgradeGroupMember, UpgradeGroup upgradeGroup)
        {
            if (upgradeGroupMember == null)
            {
                return null;
            }

            return new UpgradeGroupMember
            {
                Id = upgradeGroupMember.Id,
                Group = upgradeGroup,
                ItemId = upgradeGroupMember.ItemId,
                UpgradeLevel = upgradeGroupMember.UpgradeLevel,
                Downgradeable = upgradeGroupMember.Downgradeable,
                Upgradeable = upgradeGroupMember.Upgradeable,
                DowngradeableFrom = upgradeGroupMember.DowngradeableFrom,
                UpgradeableFrom = upgradeGroupMember.UpgradeableFrom
            };
        }

        /// <summary>
        /// Updates database upgrade group instance with data from updated business object instance.
        /// </summary>
        /// <param name="upgradeGroup">Business object instance to use</param>
        /// <param name="upgradeGroupData">Database object instance to update</param>
        /// <exception cref="T:System.ArgumentNullException">If updateGroupData is null</exception>
        private static void UpdateUpgradeGroupData(UpgradeGroup upgradeGroup, UpgradeGroupData upgradeGroupData)
        {
            if (upgradeGroupData == null)
            {
                throw new ArgumentNullException("updateGroupData");
            }

            upgradeGroupData.Name = upgradeGroup.Name;

            // A freshly loaded group may have no member collection; one is created so Clear and
            // Add below work.
            if (upgradeGroupData.Items == null)
            {
                upgradeGroupData.Items = new List<UpgradeGroupMemberData>();
            }

            // A null Items list leaves the stored members untouched, while an empty list removes
            // them all. ValidateUpdateGroup rejects both before this point.
            if (upgradeGroup.Items != null)
            {
                upgradeGroupData.Items.Clear();

                foreach (var item in upgradeGroup.Items)
                {
                    upgradeGroupData.Items.Add(new UpgradeGroupMemberData
                    {
                        ItemId = item.ItemId,
                        UpgradeLevel = item.UpgradeLevel,
                        Upgradeable = item.Upgradeable,
                        Downgradeable = item.Downgradeable,
                        UpgradeableFrom = item.UpgradeableFrom,
                        DowngradeableFrom = item.DowngradeableFrom,
                        Group = upgradeGroupData,
                    });
                }
            }
        }

        /// <summary>
        /// Updates database upgrade group member instance 
        /// with data from business object upgrade group member instance.
        /// </summary>
        /// <param name="member">Business object instance to use</param>
        /// <param name="memberData">Database object instance to update</param>
        /// <exception cref="T:System.ArgumentNullException">If memberData is null</exception>
        private static void UpdateUpgradeGroupMemberData(UpgradeGroupMember member, UpgradeGroupMemberData memberData)
        {
            if (memberData == null)
            {
                throw new ArgumentNullException("memberData");
            }

            memberData.ItemId = member.ItemId;
            memberData.UpgradeLevel = member.UpgradeLevel;
            memberData.Upgradeable = member.Upgradeable;
            memberData.Downgradeable = member.Downgradeable;
            memberData.UpgradeableFrom = member.UpgradeableFrom;
            memberData.DowngradeableFrom = member.DowngradeableFrom;
        }

        private void GetAllTransitionItems(IList<UpgradeGroup> upgradeGroups, Guid itemId, out IList<UpgradeGroupMember> downgradeOptions, out IList<UpgradeGroupMember> upgradeOptions)
        {
            var allUpgradeOptions = new List<UpgradeGroupMember>();
            var allDowngradeOptions = new List<UpgradeGroupMember>();
            // The result lists are built across all groups, so an item in several groups can
            // appear more than once.
            if (upgradeGroups == null)
            {
                throw new ArgumentNullException("upgradeGroups");
            }

            foreach (var upgradeGroup in upgradeGroups)
            {
                allDowngradeOptions.AddRange(this.GetTransitionItems(upgradeGroup, itemId, false));
                allUpgradeOptions.AddRange(this.GetTransitionItems(upgradeGroup, itemId, true));
            }

            downgradeOptions = allDowngradeOptions;
            upgradeOptions = allUpgradeOptions;
        }

        /// <summary>
        /// Helper method which returns list of group members suitable for upgrade or downgrade.
        /// </summary>
        /// <param name="upgradeGroup">Upgrade group which contain item.</param>
        /// <param name="itemId">Item id to create list for.</param>
        /// <param name="isUpgrade">Specifies if method should return upgrade or downgrade list.</param>
        /// <returns>List of group members suitable for upgrade or downgrade.</returns>
        private IList<UpgradeGroupMember> GetTransitionItems(UpgradeGroup upgradeGroup, Guid itemId, bool isUpgrade)
        {
            var userItem = upgradeGroup.Items.Where(i => i.ItemId == itemId).FirstOrDefault();

            // A member is offered as an upgrade only if it is UpgradeableFrom, as a downgrade only
            // if it is DowngradeableFrom; the user item's Upgradeable or Downgradeable flag gates
            // the whole list. Upgrades are members with a higher UpgradeLevel, downgrades with a
            // lower one, sorted by level then name. If itemId is not in the group, userItem is null
            // and the filter throws once a member passes its flag.
            var rowResults = upgradeGroup.Items.Where(item => (isUpgrade ? item.UpgradeableFrom : item.DowngradeableFrom) && (isUpgrade ? (userItem.Upgradeable && item.UpgradeLevel > userItem.UpgradeLevel) : (userItem.Downgradeable && item.UpgradeLevel < userItem.UpgradeLevel))).OrderBy(item => item.UpgradeLevel).ThenBy(item => item.ItemName);
            IList<UpgradeGroupMember> upgradeGroupMembers = rowResults.ToList();

            return upgradeGroupMembers;
        }

        private bool IsSubscriptionValid(Subscription subscription, ISelmevikBillingApi api)
        {
            var isSubscriptionValid = true;
            // Only subscriptions with a "PackageId" attribute, in state "OK" or "Unsuspended", can
            // change plans.
            if (!subscription.CustomAttributes.Keys.Contains("PackageId") || (subscription.State != "OK" && subscription.State != "Unsuspended"))
            {
                isSubscriptionValid = false;
            }
            else
            {
                var item = api.GetItem(subscription.ItemId);
                // A recurring item whose renewal or expiry date has passed cannot change plan
                // until it is renewed.
                if (item.Recurring && (subscription.NextRenewalDate < DateTime.Today || subscription.ExpirationDate < DateTime.Today))
                {
                    isSubscriptionValid = false;
                }
                else
                {
                    var account = AccountsHelper.GetAccount(subscription.CustomerId);
                    // Any pending renewal, upgrade, downgrade or extend order for the same
                    // FriendlyId blocks another plan change.
                    var activeSubscription = api.GetSubscriptionsForCustomer(account, new[] { "Renewal", "Upgrade", "Downgrade", "Extend" }, null)
                                                .Find(s => s.FriendlyId == subscription.FriendlyId);
                    isSubscriptionValid = activeSubscription == null;
                }
            }

            return isSubscriptionValid;
        }

        /// <summary>
        /// The fallback holds only the current ItemId, with no prices or level, so callers can show
        /// the current plan alone.
        /// </summary>
        protected IList<UpgradeGroupMember> GetReturnValueForInvalidSubscription(Subscription subscription)
        {
            return new List<UpgradeGroupMember> { new UpgradeGroupMember { ItemId = subscription.ItemId } };
        }

        #endregion
    }
}
