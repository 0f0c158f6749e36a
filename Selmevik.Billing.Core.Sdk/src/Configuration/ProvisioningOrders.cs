namespace Selmevik.Billing.Core.Sdk.Configuration
{
    #region Using
    using System.Configuration;
    using System.Xml;
    using System.CodeDom.Compiler;
    #endregion

    /// <summary>
    /// The ProvisioningOrders collection.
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
    [ConfigurationCollection(typeof(ProvisioningOrder), AddItemName = ProvisioningOrderPropertyName, CollectionType = ConfigurationElementCollectionType.BasicMapAlternate)]
    public class ProvisioningOrders : ConfigurationElementCollection
    {
        #region Xml Property Names

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        internal const string ProvisioningOrderPropertyName = "provisioningOrder";
        #endregion

        #region ConfigurationElementCollection Overrides

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public override ConfigurationElementCollectionType CollectionType
        {
            get
            {
                return ConfigurationElementCollectionType.BasicMapAlternate;
            }
        }

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        protected override string ElementName
        {
            get
            {
                return ProvisioningOrderPropertyName;
            }
        }

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        protected override bool IsElementName(string elementName)
        {
            return (elementName == ProvisioningOrderPropertyName);
        }

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((ProvisioningOrder)element).ProvisioningService;
        }

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        protected override ConfigurationElement CreateNewElement()
        {
            return new ProvisioningOrder();
        }

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public ProvisioningOrder this[int index]
        {
            get
            {
                return (ProvisioningOrder)BaseGet(index);
            }
        }

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public ProvisioningOrder this[object provisioningService]
        {
            get
            {
                return (ProvisioningOrder)BaseGet(provisioningService);
            }
        }

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public void Add(ProvisioningOrder provisioningOrder)
        {
            BaseAdd(provisioningOrder);
        }

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public void Remove(ProvisioningOrder provisioningOrder)
        {
            BaseRemove(GetElementKey(provisioningOrder));
        }

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public ProvisioningOrder GetItemAt(int index)
        {
            return (ProvisioningOrder)BaseGet(index);
        }

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public ProvisioningOrder GetItemByKey(string provisioningService)
        {
            return (ProvisioningOrder)BaseGet(provisioningService);
        }

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public override bool IsReadOnly()
        {
            return false;
        }
        #endregion
    }

}
