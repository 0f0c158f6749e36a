/*
 * Builds WCF channel factories for a contract type from configured client endpoints. One
 * constructor leaves the endpoint lookup to ChannelFactory, which reads the application's
 * configuration; the other opens a configuration file by path and rebuilds the named endpoint from
 * it: its address, its binding type and, if present, the named binding configuration.
 */
using System;
using System.Configuration;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;

namespace Selmevik.Common
{
    /// <summary>
    /// Channel factory for contract T, made from a client endpoint of the application's
    /// configuration, or of another configuration file given by its path.
    /// </summary>
    public class SelmevikChannelFactory<T> : ChannelFactory<T> where T : class
    {
        public SelmevikChannelFactory(string endpointName)
            : base(endpointName)
        {
        }

        /// <summary>
        /// Only the address, binding and binding configuration of the file's client endpoint are
        /// carried over; behaviors and identity of that endpoint element are not applied to the
        /// endpoint built here.
        /// </summary>
        public SelmevikChannelFactory(string endpointName, string configFilePath)
            : base(LoadEndpoint(endpointName, configFilePath))
        {
        }

        /// <summary>
        /// Reads the named client endpoint, with its binding and binding configuration, from the
        /// given configuration file.
        /// </summary>
        private static ServiceEndpoint LoadEndpoint(string endpointName, string configFilePath)
        {
            // The file is opened as a mapped exe configuration, so the endpoint name is looked up
            // in that file's system.serviceModel client section rather than in the application's
            // configuration.
            System.Configuration.Configuration config = ConfigurationManager.OpenMappedExeConfiguration(
                new ExeConfigurationFileMap { ExeConfigFilename = configFilePath }, ConfigurationUserLevel.None);
            ServiceModelSectionGroup serviceModel = ServiceModelSectionGroup.GetSectionGroup(config);

            ChannelEndpointElement endpoint = serviceModel.Client.Endpoints.Cast<ChannelEndpointElement>()
                .FirstOrDefault(e => e.Name == endpointName);
            // A missing name fails here, with both the name and the file path in the message,
            // before any binding is built.
            if (endpoint == null)
            {
                throw new InvalidOperationException(string.Format("There is no client endpoint {0} in {1}", endpointName, configFilePath));
            }

            BindingCollectionElement bindings = serviceModel.Bindings[endpoint.Binding];
            // The binding is created from the binding section's type with its defaults; settings
            // are applied only when a configured binding carries the endpoint's
            // bindingConfiguration name.
            Binding binding = (Binding)Activator.CreateInstance(bindings.BindingType);
            IBindingConfigurationElement bindingConfiguration = bindings.ConfiguredBindings
                .FirstOrDefault(b => b.Name == endpoint.BindingConfiguration);
            if (bindingConfiguration != null)
            {
                bindingConfiguration.ApplyConfiguration(binding);
            }

            // The contract description comes from T, so the contract attribute of the endpoint in
            // the file is not compared with it.
            return new ServiceEndpoint(ContractDescription.GetContract(typeof(T)), binding, new EndpointAddress(endpoint.Address));
        }
    }
}
