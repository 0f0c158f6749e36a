/*
 * Base of the plugin interfaces here: a settable name and a settable API reference.
 */
namespace Selmevik.Billing.Core.Sdk.Plugins
{
	public interface IPlugin
	{
		string Name { get; set; }

		ISelmevikBillingApi SelmevikBillingApi { get; set; }
	}
}
