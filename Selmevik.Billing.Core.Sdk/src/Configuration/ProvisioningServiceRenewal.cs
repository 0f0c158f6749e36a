namespace Selmevik.Billing.Core.Sdk.Configuration
{
    #region Using
    using System.Configuration;
    #endregion

    /// <summary>
    /// The &lt;provisioningServiceRenewal&gt; element of the selmevikBilling section. Nothing reads settings from it,
    /// so it holds none.
    /// </summary>
    public class ProvisioningServiceRenewal : ConfigurationElement
    {
        /// <summary>
        /// Gets a value indicating whether the element is read-only.
        /// </summary>
        /// <returns>true if the element is read-only; otherwise, false.</returns>
        public override bool IsReadOnly()
        {
            return false;
        }
    }
}
