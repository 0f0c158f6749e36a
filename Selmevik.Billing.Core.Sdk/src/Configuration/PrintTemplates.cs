namespace Selmevik.Billing.Core.Sdk.Configuration
{
    #region Using
    using System.Configuration;
    using System.Xml;
    using System.CodeDom.Compiler;
    #endregion

    /// <summary>
    /// The PrintTemplates collection.
    /// </summary>
    #region Schema
/*
<PrintTemplates>
  <printTemplate 
    key="ConfigurableBoolPanel" 
    name="ConfigurableBoolPanel" />
</PrintTemplates>
*/
    #endregion
    [ConfigurationCollection(typeof(PrintTemplate), AddItemName = PrintTemplatePropertyName, CollectionType = ConfigurationElementCollectionType.BasicMapAlternate)]
    public class PrintTemplates : ConfigurationElementCollection
    {
        #region Xml Property Names

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        internal const string PrintTemplatePropertyName = "printTemplate";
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
                return PrintTemplatePropertyName;
            }
        }

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        protected override bool IsElementName(string elementName)
        {
            return (elementName == PrintTemplatePropertyName);
        }

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((PrintTemplate)element).Key;
        }

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        protected override ConfigurationElement CreateNewElement()
        {
            return new PrintTemplate();
        }

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public PrintTemplate this[int index]
        {
            get
            {
                return (PrintTemplate)BaseGet(index);
            }
        }

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public PrintTemplate this[object key]
        {
            get
            {
                return (PrintTemplate)BaseGet(key);
            }
        }

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public void Add(PrintTemplate printTemplate)
        {
            BaseAdd(printTemplate);
        }

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public void Remove(PrintTemplate printTemplate)
        {
            BaseRemove(GetElementKey(printTemplate));
        }

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public PrintTemplate GetItemAt(int index)
        {
            return (PrintTemplate)BaseGet(index);
        }

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public PrintTemplate GetItemByKey(string key)
        {
            return (PrintTemplate)BaseGet(key);
        }

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public override bool IsReadOnly()
        {
            return false;
        }
        #endregion
    }

}
