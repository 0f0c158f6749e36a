namespace Selmevik.Billing.Core.Sdk.Configuration
{
    #region Using
    using System.Configuration;
    using System.Xml;
    using System.ComponentModel;
    using System.CodeDom.Compiler;
    #endregion

    /// <summary>
    /// The ProvisioningOrder element.
    /// </summary>
    #region Schema
/*
<ProvisioningOrders>
  <provisioningOrder 
    provisioningService="BuildTestDirectory" 
    order="200" />
</ProvisioningOrders>
*/
    #endregion
    public class ProvisioningOrder : ConfigurationElement
    {
        #region Xml Property Names
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        internal const string ProvisioningServicePropertyName = "provisioningService";
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        internal const string OrderPropertyName = "order";
        #endregion
        /// <summary>
        /// Gets a value indicating whether the element is read-only.
        /// </summary>
        /// <returns>true if the element is read-only; otherwise, false.</returns>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public override bool IsReadOnly()
        {
            return false;
        }

        /// <summary>
        /// Gets or sets the ProvisioningService.
        /// </summary>
        /// <value>ProvisioningService</value>
        [Description("The ProvisioningService.")]
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        [ConfigurationProperty(ProvisioningServicePropertyName, IsRequired = true, IsKey = true, IsDefaultCollection = false)]
        public string ProvisioningService
        {
            get
            {
                return (string)base[ProvisioningServicePropertyName];
            }
            set
            {
                base[ProvisioningServicePropertyName] = value;
            }
        }

        /// <summary>
        /// Gets or sets the Order.
        /// </summary>
        /// <value>Order</value>
        [Description("The Order.")]
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        [ConfigurationProperty(OrderPropertyName, IsRequired = false, IsKey = false, IsDefaultCollection = false)]
        public int Order
        {
            get
            {
                return (int)base[OrderPropertyName];
            }
            set
            {
                base[OrderPropertyName] = value;
            }
        }
    }
}
