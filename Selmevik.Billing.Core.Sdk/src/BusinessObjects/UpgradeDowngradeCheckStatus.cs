namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    using System.Runtime.Serialization;

    /// <summary>
    /// A class for returning the possibility of the account
    /// upgrade/downgrade 
    /// </summary>
    public class UpgradeDowngradeCheckStatus
    {
        /// <summary>
        /// Is upgrade vs downgrade possible
        /// </summary>
        [DataMember]
        public bool UpgradeDowngradePossible { get; set; }

        /// <summary>
        /// List of services that are preventing the upgrade or the downgrade
        /// </summary>
        [DataMember]
        public ServiceStatus[] UnsupportedServices { get; set; }

        /// <summary>
        /// List of extension services that are preventing the upgrade or the downgrade
        /// </summary>
        [DataMember]
        public ServiceStatus[] UnsupportedExtensionServices { get; set; }
    }
}
