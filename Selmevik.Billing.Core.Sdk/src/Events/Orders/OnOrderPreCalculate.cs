/*
 * Handler signature called before order calculation, receiving the sender and
 * OrderCalculateEventArgs.
 */
namespace Selmevik.Billing.Core.Sdk.Events.Orders
{
	public delegate void OnOrderPreCalculate(object sender, OrderCalculateEventArgs args);
}
