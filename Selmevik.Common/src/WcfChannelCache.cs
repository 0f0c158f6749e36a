using System;
using System.ServiceModel;
using System.Web;

namespace Selmevik.Common
{
    /// <summary>
    /// Allows clients to cache WCF channels.
    /// This class is thread-safe
    /// </summary>
    public sealed class WcfChannelCache
    {
        private static readonly WcfChannelCache InstanceField;

        /// <summary>
        /// Explicit static constructor to tell C# compiler
        /// not to mark type as beforefieldinit
        /// </summary>
        static WcfChannelCache()
        {
            InstanceField = new WcfChannelCache();
        }

        private WcfChannelCache()
        {
        }

        /// <summary>
        /// Returns the <see cref="WcfChannelCache"/> singleton instance.
        /// </summary>
        public static WcfChannelCache Instance
        {
            get { return InstanceField; }
        }


        /// <summary>
        /// Returns a channel of type T that is associated with the specified binding name.
        /// The method creates a new channel factory only if it does not already exist.
        /// Binding configuration data is obtained from the default configuration file.
        /// </summary>
        /// <typeparam name="T">The type of channel (proxy).</typeparam>
        /// <param name="bindingName">The name of the binding.</param>
        /// <returns>The created or cached channel.</returns>
        public T GetChannel<T>(string bindingName, bool useIdentityDelegation) where T : class
        {
            return GetChannel<T>(bindingName, useIdentityDelegation, null);
        }

        /// <summary>
        /// Returns a channel of type T that is associated with the specified binding name from the
        /// configuration file.
        /// The method creates a new channel factory only if it does not already exist.
        /// </summary>
        /// <typeparam name="T">The type of channel (proxy).</typeparam>
        /// <param name="bindingName">The name of the binding.</param>
        /// <param name="configFilePath">Path to the configuration file to use.</param>
        /// <returns>The created or cached channel.</returns>
        public T GetChannel<T>(string bindingName, bool useIdentityDelegation, string configFilePath) where T : class
        {
            // A context must already exist, created for example by ServiceFilterAttribute; this
            // method never creates one.
            if (ExecutionContext.Current == null)
            {
                throw new InvalidOperationException("WcfChannelCache needs precreated ExecutionContext");
            }
            // Each context keeps one manager per channel type T, so repeated calls in a request
            // share one channel.
            if (ExecutionContext.Current.IsExtendedBy(typeof(WcfChannelManager<T>)))
            {
                if (!ExecutionContext.Current.Extension<WcfChannelManager<T>>().IsValidUser())
                {
                    // Closes the channel that was opened for a different delegated user.
                    ExecutionContext.Current.Extension<WcfChannelManager<T>>().Dispose();
                    ExecutionContext.Current.Extension<WcfChannelManager<T>>().OpenChannel(useIdentityDelegation);
                }
            }
            else
            {
                WcfChannelManager<T> channelManager;
                if (string.IsNullOrEmpty(configFilePath))
                {
                    channelManager = new WcfChannelManager<T>(bindingName);
                }
                else
                {
                    channelManager = new WcfChannelManager<T>(bindingName, configFilePath);
                }
                ExecutionContext.Current.AddExtension<WcfChannelManager<T>>(channelManager);
                // The first request for T opens the channel straight away, using the delegation
                // flag passed on this call.
                ExecutionContext.Current.Extension<WcfChannelManager<T>>().OpenChannel(useIdentityDelegation);
            }
            // GetService throws when delegation is on and the current user differs from the one
            // who opened the channel.
            var service = ExecutionContext.Current.Extension<WcfChannelManager<T>>().GetService();
            if (service == null)
            {
                // The channel is null after HandleException or disposal, so a new one is opened on
                // the same manager.
                service = ExecutionContext.Current.Extension<WcfChannelManager<T>>().OpenChannel(useIdentityDelegation);
            }
            return service;
        }

        /// <summary>
        /// Handles the communication exception from the service.
        /// </summary>
        /// <param name="ex">The error.</param>
        public void HandleException<T>(Exception ex) where T : class
        {
            if (ExecutionContext.Current != null)
            {
                if (ExecutionContext.Current.IsExtendedBy(typeof(WcfChannelManager<T>)))
                {
                    ExecutionContext.Current.Extension<WcfChannelManager<T>>().HandleException(ex);
                }
                else
                {
                    throw new InvalidOperationException("Cannot find valid WcfChannelManager<T> in execution context");
                }
            }
            else
            {
                throw new InvalidOperationException("ExecutionContext does not exist");
            }
        }

        /// <summary>
        /// Closes the channel for T but leaves the manager registered in the context.
        /// </summary>
        public void DisposeChannel<T>() where T : class
        {
            if (ExecutionContext.Current != null)
            {
                if (ExecutionContext.Current.IsExtendedBy(typeof(WcfChannelManager<T>)))
                {
                    ExecutionContext.Current.Extension<WcfChannelManager<T>>().Dispose();
                }
                else
                {
                    throw new InvalidOperationException("Cannot find valid WcfChannelManager<T> in execution context");
                }
            }
            else
            {
                throw new InvalidOperationException("ExecutionContext does not exist");
            }
        }

    }
}
