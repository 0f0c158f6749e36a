namespace Selmevik.Billing.Core.Sdk.Configuration
{
    using System;
    using System.Configuration;
    using System.CodeDom.Compiler;

    /// <summary>
    /// Configuration.SearchObjectAllowedTypes
    /// </summary>
    [ConfigurationCollection(typeof(SearchObjectAllowedType), AddItemName="type", CollectionType=ConfigurationElementCollectionType.BasicMapAlternate)]
    public class SearchObjectAllowedTypes : ConfigurationElementCollection
    {
        /// <summary>
        /// SearchObjectAllowedType property
        /// </summary>
        [GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
		internal const string SearchObjectAllowedTypePropertyName = "type";
        /// <summary>
        /// CollectionType
        /// </summary>
        [GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
		public override ConfigurationElementCollectionType CollectionType {
            get {
                return ConfigurationElementCollectionType.BasicMapAlternate;
            }
        }

        /// <summary>
        /// ElementName
        /// </summary>
        [GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
		protected override string ElementName {
            get {
                return SearchObjectAllowedTypePropertyName;
            }
        }

        /// <summary>
        /// IsElementName
        /// </summary>
        [GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
		protected override bool IsElementName(string elementName) {
            
            return (elementName == SearchObjectAllowedTypePropertyName);
        }

        /// <summary>
        /// GetElementKey
        /// </summary>
        [GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
		protected override object GetElementKey(ConfigurationElement element) {
            
            return ((SearchObjectAllowedType)(element)).Name;
        }

        /// <summary>
        /// The SearchObjectAllowedType
        /// </summary>
        [GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        protected override ConfigurationElement CreateNewElement() {
            
            return new SearchObjectAllowedType();
        }

        /// <summary>
        /// The SearchObjectAllowedTypes This[Int32 Index].
        /// </summary>
        [GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public SearchObjectAllowedType this[int index] 
        {
            get {
                return ((SearchObjectAllowedType)(BaseGet(index)));
            }
        }

        /// <summary>
        /// The new this[] accessor.
        /// </summary>
        [GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public new SearchObjectAllowedType this[object name] 
        {
            get {
                return ((SearchObjectAllowedType)(BaseGet(name)));
            }
        }

        /// <summary>
        /// The SearchObjectAllowedTypes Add(Selmevik.Billing.Core.Sdk.Configuration.SearchObjectAllowedType type).
        /// </summary>
        [GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public void Add(SearchObjectAllowedType type) 
        {
            base.BaseAdd(((ConfigurationElement)(type)));
        }

        /// <summary>
        /// The SearchObjectAllowedTypes Remove(Selmevik.Billing.Core.Sdk.Configuration.SearchObjectAllowedType type).
        /// </summary>
        [GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public void Remove(SearchObjectAllowedType type) 
        {
            BaseRemove(this.GetElementKey(((ConfigurationElement)(type))));
        }

        /// <summary>
        /// The SearchObjectAllowedTypes GetItemAt().
        /// </summary>
        [GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public SearchObjectAllowedType GetItemAt(int index) 
        {
            return ((SearchObjectAllowedType)(BaseGet(index)));
        }

        /// <summary>
        /// The SearchObjectAllowedTypes GetItemByKey().
        /// </summary>
        [GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public SearchObjectAllowedType GetItemByKey(string name) 
        {
            return ((SearchObjectAllowedType)(BaseGet(name)));
        }

        /// <summary>
        /// IsReadOnly
        /// </summary>
        [GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public override bool IsReadOnly() {
            
            return false;
        }
    }
}
