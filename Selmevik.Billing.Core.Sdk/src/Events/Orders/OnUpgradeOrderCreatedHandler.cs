using Selmevik.Billing.Core.Sdk.BusinessObjects;
using Selmevik.Billing.Core.Sdk.Events;

namespace Selmevik.Billing.Core.Sdk.Events.Orders
{
	/// <summary>
	/// Defines signature of <see cref="OnUpgradeOrderCreatedHandler"/> method.
	/// </summary>
	/// <param name="sender">The object that invoked the event.</param>
	/// <param name="args"><see cref="UpgradeOrderCreatedEventArgs"/> object containing information about this event.</param>
	public delegate void OnUpgradeOrderCreatedHandler(object sender, UpgradeOrderCreatedEventArgs args);
}
