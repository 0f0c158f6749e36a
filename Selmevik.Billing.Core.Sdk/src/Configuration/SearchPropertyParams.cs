namespace Selmevik.Billing.Core.Sdk.Configuration
{
    using System;
    using System.ComponentModel;
    using System.Configuration;
    
    
    /// <summary>
    ///Represents the searchPropertyConfiguration configuration section.
    ///</summary>
    public class SearchPropertyParams : System.Configuration.ConfigurationSection
    {
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        internal const string SearchPropertyParamsSectionName = "searchPropertyConfiguration";
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        internal const string XmlnsPropertyName = "xmlns";
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        internal const string SearchPropertyObjectsPropertyName = "objects";
        
        /// <summary>
        ///Gets the SearchPropertyParams instance.
        ///</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public static SearchPropertyParams Instance
        {
            get
            {
                return ((SearchPropertyParams)(System.Configuration.ConfigurationManager.GetSection(SearchPropertyParamsSectionName)));
            }
        }
        
        /// <summary>
        ///Gets the Xmlns.
        ///</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        [System.Configuration.ConfigurationPropertyAttribute("xmlns", IsRequired=false, IsKey=false, IsDefaultCollection=false)]
        public string Xmlns
        {
            get
            {
                return ((string)(base[XmlnsPropertyName]));
            }
        }
        
        /// <summary>
        ///Gets a value indicating whether the element is read-only.
        ///</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public override bool IsReadOnly()
        {
            return false;
        }
        

	    /// <summary>
	    /// Gets or sets the SearchPropertyObjects.
	    /// </summary>
        [Description("The SearchPropertyObjects.")]
        [System.Configuration.ConfigurationPropertyAttribute("objects", IsRequired=false, IsKey=false, IsDefaultCollection=false)]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public SearchPropertyObjects SearchPropertyObjects
        {
            get
            {
                return ((SearchPropertyObjects)(base[SearchPropertyObjectsPropertyName]));
            }
            set
            {
                base[SearchPropertyObjectsPropertyName] = value;
            }
        }
    }
    
    [System.Configuration.ConfigurationCollection(typeof(SearchPropertyObjectConfig), CollectionType=System.Configuration.ConfigurationElementCollectionType.BasicMapAlternate, AddItemName="searchObject")]
    public class SearchPropertyObjects : System.Configuration.ConfigurationElementCollection
    {
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        internal const string SearchPropertyObjectConfigPropertyName = "searchObject";
        
        /// <summary>
        ///Gets the type of the <see cref="T:System.Configuration.ConfigurationElementCollection"/>.
        ///</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public override System.Configuration.ConfigurationElementCollectionType CollectionType
        {
            get
            {
                return System.Configuration.ConfigurationElementCollectionType.BasicMapAlternate;
            }
        }

        /// <summary>
        /// Gets the name used to identify this collection of elements
        /// in the configuration file when overridden in a derived class.
        /// </summary>
        /// <value></value>
        /// <returns>The name of the collection; otherwise, 
        /// an empty string, to use the default name 
        /// "add".
        /// </returns>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        protected override string ElementName
        {
            get
            {
                return SearchPropertyObjectConfigPropertyName;
            }
        }
        
        /// <summary>
        ///Gets a value indicating whether the <see cref="T:System.Configuration.ConfigurationElement"/> has a key attribute.
        ///</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        protected override bool IsElementName(string elementName)
        {
            return (elementName == SearchPropertyObjectConfigPropertyName);
        }
        
        /// <summary>
        /// When overridden in a derived class, gets the element key for a specified configuration element when overridden in a derived class.
        /// </summary>
        /// <param name="element">The <see cref="T:System.Configuration.ConfigurationElement"/> to return the key for.</param>
        /// <returns>
        /// An <see cref="T:System.Object"/> that acts as the key for the specified <see cref="T:System.Configuration.ConfigurationElement"/>.
        /// </returns>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        protected override object GetElementKey(System.Configuration.ConfigurationElement element)
        {
            return ((SearchPropertyObjectConfig)(element)).Name;
        }
        
        /// <summary>
        /// When overridden in a derived class, creates a new <see cref="T:System.Configuration.ConfigurationElement"/>.
        /// </summary>        /// 
        /// <returns>
        /// A new <see cref="T:System.Configuration.ConfigurationElement"/>.
        /// </returns>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        protected override System.Configuration.ConfigurationElement CreateNewElement()
        {
            return new SearchPropertyObjectConfig();
        }
        
        /// <summary>
        ///Gets or sets the <see cref="Selmevik.Billing.Core.Sdk.Configuration.SearchPropertyObjectConfig"/> at the specified index.
        ///</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public SearchPropertyObjectConfig this[int index]
        {
            get
            {
                return ((SearchPropertyObjectConfig)(base.BaseGet(index)));
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="Selmevik.Billing.Core.Sdk.Configuration.SearchPropertyObjectConfig"/> with the specified name.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public SearchPropertyObjectConfig this[object name]
        {
            get
            {
                return ((SearchPropertyObjectConfig)(base.BaseGet(name)));
            }
        }
        
        /// <summary>
        ///Adds a  <see cref="Selmevik.Billing.Core.Sdk.Configuration.SearchPropertyObjectConfig"/> element to the <see cref="T:Selmevik.Billing.Core.Sdk.Configuration.SearchPropertyObjects"/> collection.
        ///</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public void Add(SearchPropertyObjectConfig searchObject)
        {
            base.BaseAdd(searchObject);
        }
        
        /// <summary>
        ///Removes a  <see cref="Selmevik.Billing.Core.Sdk.Configuration.SearchPropertyObjectConfig"/> element from the  <see cref="T:Selmevik.Billing.Core.Sdk.Configuration.SearchPropertyObjects"/> collection.
        ///</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public void Remove(SearchPropertyObjectConfig searchObject)
        {
            base.BaseRemove(this.GetElementKey(searchObject));
        }
        
        /// <summary>
        /// Gets the <see cref="Selmevik.Billing.Core.Sdk.Configuration.SearchPropertyObjectConfig"/> with the specified index.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public SearchPropertyObjectConfig GetItemAt(int index)
        {
            return ((SearchPropertyObjectConfig)(BaseGet(index)));
        }

        /// <summary>
        /// Gets the <see cref="Selmevik.Billing.Core.Sdk.Configuration.SearchPropertyObjectConfig"/> with the specified name.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public SearchPropertyObjectConfig GetItemByKey(string name)
        {
            return ((SearchPropertyObjectConfig)(BaseGet(name)));
        }
        
        /// <summary>
        ///Gets a value indicating whether the element is read-only.
        ///</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public override bool IsReadOnly()
        {
            return false;
        }

    }
    
    [System.Configuration.ConfigurationCollection(typeof(SearchObjectProperty), CollectionType=System.Configuration.ConfigurationElementCollectionType.BasicMapAlternate, AddItemName="property")]
    public class SearchObjectProperties : System.Configuration.ConfigurationElementCollection
    {
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        internal const string SearchObjectPropertyPropertyName = "property";
        
        /// <summary>
        ///Gets the type of the <see cref="T:System.Configuration.ConfigurationElementCollection"/>.
        ///</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public override System.Configuration.ConfigurationElementCollectionType CollectionType
        {
            get
            {
                return System.Configuration.ConfigurationElementCollectionType.BasicMapAlternate;
            }
        }

        /// <summary>
        /// Gets the name used to identify this collection of elements
        /// in the configuration file when overridden in a derived class.
        /// </summary>
        /// <value></value>
        /// <returns>The name of the collection; otherwise, 
        /// an empty string, to use the default name 
        /// "add".
        /// </returns>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        protected override string ElementName
        {
            get
            {
                return SearchObjectPropertyPropertyName;
            }
        }
        
        /// <summary>
        ///Gets a value indicating whether the <see cref="T:System.Configuration.ConfigurationElement"/> has a key attribute.
        ///</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        protected override bool IsElementName(string elementName)
        {
            return (elementName == SearchObjectPropertyPropertyName);
        }
        
        /// <summary>
        /// When overridden in a derived class, gets the element key for a specified configuration element when overridden in a derived class.
        /// </summary>
        /// <param name="element">The <see cref="T:System.Configuration.ConfigurationElement"/> to return the key for.</param>
        /// <returns>
        /// An <see cref="T:System.Object"/> that acts as the key for the specified <see cref="T:System.Configuration.ConfigurationElement"/>.
        /// </returns>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        protected override object GetElementKey(System.Configuration.ConfigurationElement element)
        {
            return ((SearchObjectProperty)(element)).Name;
        }
        
        /// <summary>
        /// When overridden in a derived class, creates a new <see cref="T:System.Configuration.ConfigurationElement"/>.
        /// </summary>        /// 
        /// <returns>
        /// A new <see cref="T:System.Configuration.ConfigurationElement"/>.
        /// </returns>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        protected override System.Configuration.ConfigurationElement CreateNewElement()
        {
            return new SearchObjectProperty();
        }
        
        /// <summary>
        ///Gets or sets the <see cref="Selmevik.Billing.Core.Sdk.Configuration.SearchObjectProperty"/> at the specified index.
        ///</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public SearchObjectProperty this[int index]
        {
            get
            {
                return ((SearchObjectProperty)(base.BaseGet(index)));
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="Selmevik.Billing.Core.Sdk.Configuration.SearchObjectProperty"/> with the specified name.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public SearchObjectProperty this[object name]
        {
            get
            {
                return ((SearchObjectProperty)(base.BaseGet(name)));
            }
        }
        
        /// <summary>
        ///Adds a  <see cref="Selmevik.Billing.Core.Sdk.Configuration.SearchObjectProperty"/> element to the <see cref="T:Selmevik.Billing.Core.Sdk.Configuration.SearchObjectProperties"/> collection.
        ///</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public void Add(SearchObjectProperty property)
        {
            base.BaseAdd(property);
        }
        
        /// <summary>
        ///Removes a  <see cref="Selmevik.Billing.Core.Sdk.Configuration.SearchObjectProperty"/> element from the  <see cref="T:Selmevik.Billing.Core.Sdk.Configuration.SearchObjectProperties"/> collection.
        ///</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public void Remove(SearchObjectProperty property)
        {
            base.BaseRemove(this.GetElementKey(property));
        }
        
        /// <summary>
        /// Gets the <see cref="Selmevik.Billing.Core.Sdk.Configuration.SearchObjectProperty"/> with the specified index.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public SearchObjectProperty GetItemAt(int index)
        {
            return ((SearchObjectProperty)(BaseGet(index)));
        }

        /// <summary>
        /// Gets the <see cref="Selmevik.Billing.Core.Sdk.Configuration.SearchObjectProperty"/> with the specified name.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public SearchObjectProperty GetItemByKey(string name)
        {
            return ((SearchObjectProperty)(BaseGet(name)));
        }
        
        /// <summary>
        ///Gets a value indicating whether the element is read-only.
        ///</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public override bool IsReadOnly()
        {
            return false;
        }
    }
    
    [System.Configuration.ConfigurationCollection(typeof(SearchObjectAllowedState), CollectionType=System.Configuration.ConfigurationElementCollectionType.BasicMapAlternate, AddItemName="state")]
    public class SearchObjectAllowedStates : System.Configuration.ConfigurationElementCollection
    {
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        internal const string SearchObjectAllowedStatePropertyName = "state";
        
        /// <summary>
        ///Gets the type of the <see cref="T:System.Configuration.ConfigurationElementCollection"/>.
        ///</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public override System.Configuration.ConfigurationElementCollectionType CollectionType
        {
            get
            {
                return System.Configuration.ConfigurationElementCollectionType.BasicMapAlternate;
            }
        }

        /// <summary>
        /// Gets the name used to identify this collection of elements
        /// in the configuration file when overridden in a derived class.
        /// </summary>
        /// <value></value>
        /// <returns>The name of the collection; otherwise, 
        /// an empty string, to use the default name 
        /// "add".
        /// </returns>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        protected override string ElementName
        {
            get
            {
                return SearchObjectAllowedStatePropertyName;
            }
        }
        
        /// <summary>
        ///Gets a value indicating whether the <see cref="T:System.Configuration.ConfigurationElement"/> has a key attribute.
        ///</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        protected override bool IsElementName(string elementName)
        {
            return (elementName == SearchObjectAllowedStatePropertyName);
        }
        
        /// <summary>
        /// When overridden in a derived class, gets the element key for a specified configuration element when overridden in a derived class.
        /// </summary>
        /// <param name="element">The <see cref="T:System.Configuration.ConfigurationElement"/> to return the key for.</param>
        /// <returns>
        /// An <see cref="T:System.Object"/> that acts as the key for the specified <see cref="T:System.Configuration.ConfigurationElement"/>.
        /// </returns>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        protected override object GetElementKey(System.Configuration.ConfigurationElement element)
        {
            return ((SearchObjectAllowedState)(element)).Name;
        }
        
        /// <summary>
        /// When overridden in a derived class, creates a new <see cref="T:System.Configuration.ConfigurationElement"/>.
        /// </summary>        /// 
        /// <returns>
        /// A new <see cref="T:System.Configuration.ConfigurationElement"/>.
        /// </returns>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        protected override System.Configuration.ConfigurationElement CreateNewElement()
        {
            return new SearchObjectAllowedState();
        }
        
        /// <summary>
        ///Gets or sets the <see cref="Selmevik.Billing.Core.Sdk.Configuration.SearchObjectAllowedState"/> at the specified index.
        ///</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public SearchObjectAllowedState this[int index]
        {
            get
            {
                return ((SearchObjectAllowedState)(base.BaseGet(index)));
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="Selmevik.Billing.Core.Sdk.Configuration.SearchObjectAllowedState"/> with the specified name.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public SearchObjectAllowedState this[object name]
        {
            get
            {
                return ((SearchObjectAllowedState)(base.BaseGet(name)));
            }
        }
        
        /// <summary>
        ///Adds a  <see cref="Selmevik.Billing.Core.Sdk.Configuration.SearchObjectAllowedState"/> element to the <see cref="T:Selmevik.Billing.Core.Sdk.Configuration.SearchObjectAllowedStates"/> collection.
        ///</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public void Add(SearchObjectAllowedState state)
        {
            base.BaseAdd(state);
        }
        
        /// <summary>
        ///Removes a  <see cref="Selmevik.Billing.Core.Sdk.Configuration.SearchObjectAllowedState"/> element from the  <see cref="T:Selmevik.Billing.Core.Sdk.Configuration.SearchObjectAllowedStates"/> collection.
        ///</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public void Remove(SearchObjectAllowedState state)
        {
            base.BaseRemove(this.GetElementKey(state));
        }
        
        /// <summary>
        /// Gets the <see cref="Selmevik.Billing.Core.Sdk.Configuration.SearchObjectAllowedState"/> with the specified index.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public SearchObjectAllowedState GetItemAt(int index)
        {
            return ((SearchObjectAllowedState)(BaseGet(index)));
        }

        /// <summary>
        /// Gets the <see cref="Selmevik.Billing.Core.Sdk.Configuration.SearchObjectAllowedState"/> with the specified name.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public SearchObjectAllowedState GetItemByKey(string name)
        {
            return ((SearchObjectAllowedState)(BaseGet(name)));
        }
        
        /// <summary>
        ///Gets a value indicating whether the element is read-only.
        ///</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public override bool IsReadOnly()
        {
            return false;
        }
    }
}
