/*
 * Three object kinds with implicit values: Order 0, OrderLine 1, Subscription 2.
 */
namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
	public enum SearchPropertyObjectType
	{
		Order,
		OrderLine,
		Subscription
	}
}
