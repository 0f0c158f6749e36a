/*
 * Keeps one configured SelmevikChannelFactory per endpoint name and config file path for each
 * contract type T, so callers share factories instead of building and configuring one on each
 * call. Each closed type ChannelFactoryManager<T> has its own static instance, lock and
 * dictionary. GetChannelFactory creates and configures a factory under the lock on the first
 * request for a key and returns the cached one after that.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Microsoft.IdentityModel.Protocols.WSTrust;

namespace Selmevik.Common
{
    /// <summary>
    /// Implements WCF ChannelFactory caching. Usage:
    ///         
    /// SelmevikChannelFactory<IHostingService> factory = ChannelFactoryManager<IHostingService>.Instance.GetChannelFactory("hosting_service");            
    /// IHostingService service = factory.CreateChannel();
    /// 
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public sealed class ChannelFactoryManager<T> where T : class
    {
        /// <summary>
        /// Keyed by the string hash of endpointName followed by configFilePath; for example,
        /// endpoint "hosting_service" with no config path is stored under the hash of
        /// "hosting_service".
        /// </summary>
        private readonly Dictionary<int, SelmevikChannelFactory<T>> factories;
        private static readonly ChannelFactoryManager<T> InstanceField;
        private static readonly object LockObject;

        // Static constructor to initialize singleton
        static ChannelFactoryManager()
        {
            InstanceField = new ChannelFactoryManager<T>();
            LockObject = new object();
        }

        private ChannelFactoryManager()
        {
            factories = new Dictionary<int, SelmevikChannelFactory<T>>();
        }

        public static ChannelFactoryManager<T> Instance
        {
            get
            {
                return InstanceField;
            }
        }

        // We need IssuedTokenChannelFactory for caller identity delegation
        // to work and that requires that we choose ChannelFactory based 
        // on endpoint and configFilePath.
        public SelmevikChannelFactory<T> GetChannelFactory(string endpointName)
        {
            // Passing string.Empty gives the same key as a null path, since both concatenate to
            // the endpoint name alone.
            return GetChannelFactory(endpointName, string.Empty);
        }

        public SelmevikChannelFactory<T> GetChannelFactory(string endpointName, string configFilePath)
        {
            int hash = (endpointName + configFilePath).GetHashCode();

            // Synchronize access to factories
            lock (LockObject)
            {
                // The check and the add happen inside one lock, so two threads asking for the same
                // key never build two factories.
                if (!factories.ContainsKey(hash))
                {
                    SelmevikChannelFactory<T> fact;

                    if (String.IsNullOrEmpty(configFilePath))
                        fact = new SelmevikChannelFactory<T>(endpointName);
                    else
                        fact = new SelmevikChannelFactory<T>(endpointName, configFilePath);

                    ChannelFactoryOperations.ConfigureChannelFactory(fact);                    
                    factories.Add(hash, fact);
                }

                return factories[hash];
            }
        }
    }
}
