/*
 * Keeps one channel manager per service contract type, stored as an extension of the current
 * ExecutionContext. The first request for a contract creates the manager from the binding name and
 * opens its channel. Later calls return the stored instance and ignore any new binding name or
 * delegation flag.
 */
using System.Collections.Concurrent;

using Selmevik.Common;
using Selmevik.Billing.Core.Sdk.SelmevikAccountApi;

namespace Selmevik.Billing.Core.Sdk.Helpers
{
    public class ServiceChannelHelper
    {
        public static AdvancedServiceChannelManager<ISelmevikAccountApi> GetAccountApi()
        {
            // The account API uses a fixed binding name and no identity delegation.
            return GetServiceChannelManager<ISelmevikAccountApi>("WSFederationHttpBinding_ISelmevikAccountApi", false);
        }

        public static AdvancedServiceChannelManager<T> GetServiceChannelManager<T>(
            string bindingName, bool useIdentityDelegation) where T : class
        {           
            if (!ExecutionContext.Current.IsExtendedBy(typeof(AdvancedServiceChannelManager<T>)))
            {
                ExecutionContext.Current.AddExtension(new AdvancedServiceChannelManager<T>(bindingName));
                ExecutionContext.Current.Extension<AdvancedServiceChannelManager<T>>().OpenChannel(useIdentityDelegation);
            }

            return ExecutionContext.Current.Extension<AdvancedServiceChannelManager<T>>();
        }
    }
}
