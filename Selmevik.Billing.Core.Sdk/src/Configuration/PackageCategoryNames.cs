namespace Selmevik.Billing.Core.Sdk.Configuration
{
    #region Using
    using System.Configuration;
    using System.Xml;
    using System.CodeDom.Compiler;
    #endregion

    /// <summary>
    /// The PackageCategoryNames collection.
    /// </summary>
    #region Schema
/*
<PackageCategoryNames>
  <packageCategoryName name="ConfigurableBool" />
  <packageCategoryName name="ConfigurableEnum" />
  <packageCategoryName name="ConfigurableInt" />
  <packageCategoryName name="ConfigurableSize" />
  <packageCategoryName name="ConfigurableText" />
  <packageCategoryName name="ConfigurableQuantity" />
</PackageCategoryNames>
*/
    #endregion
    [ConfigurationCollection(typeof(PackageCategoryName), AddItemName = PackageCategoryNamePropertyName, CollectionType = ConfigurationElementCollectionType.BasicMap)]
    public class PackageCategoryNames : ConfigurationElementCollection
    {
        #region Xml Property Names

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        internal const string PackageCategoryNamePropertyName = "packageCategoryName";

        #endregion

        #region ConfigurationElementCollection Overrides

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public override ConfigurationElementCollectionType CollectionType
        {
            get
            {
                return ConfigurationElementCollectionType.BasicMap;
            }
        }

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        protected override string ElementName
        {
            get
            {
                return PackageCategoryNamePropertyName;
            }
        }

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        protected override bool IsElementName(string elementName)
        {
            return elementName == PackageCategoryNamePropertyName;
        }

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((PackageCategoryName)element).Name;
        }

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        protected override ConfigurationElement CreateNewElement()
        {
            return new PackageCategoryName();
        }

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public PackageCategoryName this[int index]
        {
            get
            {
                return (PackageCategoryName)BaseGet(index);
            }
        }

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public PackageCategoryName this[object name]
        {
            get
            {
                return (PackageCategoryName)BaseGet(name);
            }
        }

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public override bool IsReadOnly()
        {
            return false;
        }
        #endregion
    }

}
