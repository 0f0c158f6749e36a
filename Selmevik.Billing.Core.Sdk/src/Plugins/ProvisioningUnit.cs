using System.Collections.Generic;

namespace Selmevik.Billing.Core.Sdk.Plugins
{
    /// <summary>
    /// A serialisable unit of provisioning work: an id, a plugin name and string parameters.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute]
    public class ProvisioningUnit
    {
        /// <summary>
        /// Identifies unit.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public string Id { get; set; }

        /// <summary>
        /// Plugin name.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public string Name { get; set; }

        /// <summary>
        /// Additional parameters for unit.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public Dictionary<string, string> Parameters { get; set; }
    }
}
