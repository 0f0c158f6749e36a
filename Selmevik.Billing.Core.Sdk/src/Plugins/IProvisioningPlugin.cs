/*
 * Provisioning plugin contract covering package listing, adding, renewing, preparing, deleting,
 * status changes and moves between subscriptions, plus order validation, feasibility checks and
 * custom actions. Most calls take a subscription and a dictionary of extra data.
 */
using System.Collections.Generic;
using Selmevik.Billing.Core.Sdk.BusinessObjects;

namespace Selmevik.Billing.Core.Sdk.Plugins
{
	public interface IProvisioningPlugin : IPlugin
	{
		List<ProvisioningUnit> GetPackages();

		void AddPackage(Subscription subscription, Dictionary<string, object> additionalData);

        void RenewPackage(Subscription subscription, Dictionary<string, object> additionalData);

		void PrepareProvisioning(Subscription subscription, Dictionary<string, object> additionalData);

		void DeletePackage(Subscription subscription, Dictionary<string, object> additionalData);

		void ChangePackageStatus(Subscription subscription, string statusName, Dictionary<string, object> additionalData);

		void ChangePackage(Subscription fromSubscription, Subscription toSubscription, Dictionary<string, object> additionalData);

		string GetPackageStatus(Subscription subscription, Dictionary<string, object> additionalData);

		List<ProvisioningUnit> GetPackagesByAccount(string accountName, Dictionary<string, object> additionalData);

		void ValidateOrder(Order order);

        /// <summary>
        /// Returns a bool for whether the change is possible and hands back service statuses in two
        /// out lists, one for main services and one for extension services.
        /// </summary>
        bool IsPossibleToChangePackage(Subscription mainSubscription, Subscription newSubscription, out IList<ServiceStatus> serviceStatuses, out IList<ServiceStatus> extensionServiceStatuses);

        /// <summary>
        /// Takes a list of subscriptions under one account name and returns a list of bools.
        /// </summary>
        List<bool> IsSubscriptionTerminationPossible(List<Subscription> subscriptions, string accountName);

        /// <summary>
        /// Generic entry point keyed by an action name, taking a property dictionary and returning
        /// an untyped object.
        /// </summary>
        object ExecuteCustomAction(string actionName, Dictionary<string, object> properties);
	}
}
