// Stand-in for Enterprise Library's Microsoft.Practices.EnterpriseLibrary.Common.Configuration.ConfigurationElementTypeAttribute:
// names the configuration data class through which a handler is configured.
using System;

namespace Microsoft.Practices.EnterpriseLibrary.Common.Configuration
{
    /// <summary>
    /// Marks a handler class with the configuration data class that configures it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class ConfigurationElementTypeAttribute : Attribute
    {
        public ConfigurationElementTypeAttribute(Type configurationType)
        {
            ConfigurationType = configurationType;
        }

        /// <summary>
        /// The configuration data class, e.g. CustomHandlerData.
        /// </summary>
        public Type ConfigurationType { get; private set; }
    }
}
