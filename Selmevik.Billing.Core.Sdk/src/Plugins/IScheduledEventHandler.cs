/*
 * Plugin with a single parameterless HandleEvent call that returns nothing.
 */
namespace Selmevik.Billing.Core.Sdk.Plugins
{
    public interface IScheduledEventHandler : IPlugin
    {
        void HandleEvent();
    }
}
