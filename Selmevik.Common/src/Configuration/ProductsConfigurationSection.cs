/*
 * Defines the productConfigurationSection configuration section. It holds a required productList
 * of product elements, each keyed by its articalNumber attribute and carrying string attributes
 * plus an optional customAttributes list of name/value pairs keyed by name.
 * ProductConfigurationSection.Instance reads the section through ConfigurationManager. The
 * framework then fills Products and CustomAttributes by calling CreateNewElement for each child
 * element whose name passes IsElementName, and it indexes the items by GetElementKey. All product
 * values, including those that look numeric, are read and written as strings, and no parsing or
 * range checking happens here.
 */
using System.Configuration;

namespace Selmevik.Common.Configuration
{
    /// <summary>
    /// Root of the section; the name constant must match the section name registered in the
    /// application's configuration file for Instance to find it.
    /// </summary>
    public class ProductConfigurationSection : ConfigurationSection
    {
        #region Declarations

        internal const string ProductListPropertyName = "productList";
        internal const string ProductConfigurationSectionSectionName = "productConfigurationSection";
        internal const string XmlnsPropertyName = "xmlns";

        /// <summary>
        /// IsRequired makes loading fail when the productList element is absent.
        /// </summary>
        [ConfigurationProperty(ProductListPropertyName,
            IsDefaultCollection = false,
            IsRequired = true)]
        public Products ProductList
        {
            get { return (Products)base[ProductListPropertyName]; }
            set { base[ProductListPropertyName] = value; }
        }
        #endregion Declarations

        public static ProductConfigurationSection Instance
        {
            get
            {
                // GetSection returns null when no section of this name is registered, and the as
                // cast yields null when the section has another type, so callers must handle null.
                return ConfigurationManager.GetSection(ProductConfigurationSectionSectionName) as ProductConfigurationSection;
            }
        }

        /// <summary>
        /// Declaring xmlns lets the section carry a schema namespace attribute without it being
        /// rejected as unrecognized; the property is read-only here.
        /// </summary>
        [ConfigurationProperty(XmlnsPropertyName, IsRequired = false)]
        public string Xmlns
        {
            get
            {
                return (string)this[XmlnsPropertyName];
            }
        }
    }

    /// <summary>
    /// Represents a collection of <see cref="Product"/> elements.
    /// </summary>
    /// <remarks>
    /// The <see cref="Products"/> collection is a configuration element collection
    /// which holds in its child elements the configuration information for
    /// all configured products.
    /// </remarks>
    [ConfigurationCollection(typeof(Product), CollectionType = ConfigurationElementCollectionType.BasicMapAlternate, AddItemName="product")]
    public class Products : ConfigurationElementCollection
    {
        #region Declarations

        internal const string ProductPropertyName = "product";
        #endregion Declarations

        /// <summary>
        /// BasicMapAlternate means the items are plain product elements with no add, remove or
        /// clear tags, and inherited items are placed after the ones declared at this level.
        /// </summary>
        public override ConfigurationElementCollectionType CollectionType
        {
            get { return ConfigurationElementCollectionType.BasicMapAlternate; }
        }

        /// <summary>
        /// Only child elements named "product" are taken as items, which matches the AddItemName
        /// given on the class attribute.
        /// </summary>
        protected override bool IsElementName(string elementName)
        {
            return elementName == ProductPropertyName;
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            // articalNumber is the item key, so Remove matches any Product with the same article
            // number against the stored one.
            return ((Product)element).articalNumber;
        }

        protected override ConfigurationElement CreateNewElement()
        {
            // The framework calls this once for each product element while parsing.
            return new Product();
        }

        public Product this[int index]
        {
            // Gives positional access only; no lookup by article number is offered here.
            get { return (Product)this.BaseGet(index); }
        }

        public void Add(Product product)
        {
            // Sections read through ConfigurationManager.GetSection are read-only, so adding or
            // removing only works on a collection opened for editing.
            BaseAdd(product);
        }

        public void Remove(Product product)
        {
            BaseRemove(GetElementKey(product));
        }
    }

    /// <summary>
    /// Represents a product element.
    /// </summary>
    public class Product : ConfigurationElement
    {
        #region Declarations

        /// <summary>
        /// Attribute names as they appear on each product element; the properties below use them as
        /// keys, so changing a constant changes the expected XML.
        /// </summary>
        internal const string articalNumberPropertyName = "articalNumber";
        internal const string resourceKeyPropertyName = "resourceKey";
        internal const string renewalPeriodPropertyName = "renewalPeriod";
        internal const string renewalPeriodUnitPropertyName = "renewalPeriodUnit";
        internal const string minimalProductValuePropertyName = "minimalProductValue";
        internal const string maximalProductValuePropertyName = "maximalProductValue";        
        internal const string productValueStepPropertyName = "productValueStep";
        internal const string productValueUnitPropertyName = "productValueUnit";        
        internal const string productCategoryPropertyName = "productCategory";
        internal const string productValuePropertyName = "productValue";        
        internal const string CustomAttributesPropertyName = "customAttributes";

        /// <summary>
        /// The only required product attribute; a product element without it fails to load, and its
        /// value is the collection key.
        /// </summary>
        [ConfigurationProperty(articalNumberPropertyName, IsRequired = true, IsKey = true)]
        public string articalNumber
        {
            get
            {
                return (string)this[articalNumberPropertyName];
            }
            set
            {
                this[articalNumberPropertyName] = value;
            }
        }

        [ConfigurationProperty(resourceKeyPropertyName, IsRequired = false, IsKey = false)]
        public string resourceKey
        {
            get
            {
                return (string)this[resourceKeyPropertyName];
            }
            set
            {
                this[resourceKeyPropertyName] = value;
            }
        }

        [ConfigurationProperty(renewalPeriodPropertyName, IsRequired = false, IsKey = false)]
        public string renewalPeriod
        {
            get
            {
                return (string)this[renewalPeriodPropertyName];
            }
            set
            {
                this[renewalPeriodPropertyName] = value;
            }
        }

        [ConfigurationProperty(renewalPeriodUnitPropertyName, IsRequired = false, IsKey = false)]
        public string renewalPeriodUnit
        {
            get
            {
                return (string)this[renewalPeriodUnitPropertyName];
            }
            set
            {
                this[renewalPeriodUnitPropertyName] = value;
            }
        }

        /// <summary>
        /// Kept as text like every other attribute here; nothing in this class relates the minimal,
        /// maximal, step and value attributes to each other.
        /// </summary>
        [ConfigurationProperty(minimalProductValuePropertyName, IsRequired = false, IsKey = false)]
        public string minimalProductValue
        {
            get
            {
                return (string)this[minimalProductValuePropertyName];
            }
            set
            {
                this[minimalProductValuePropertyName] = value;
            }
        }

        [ConfigurationProperty(maximalProductValuePropertyName, IsRequired = false, IsKey = false)]
        public string maximalProductValue
        {
            get
            {
                return (string)this[maximalProductValuePropertyName];
            }
            set
            {
                this[maximalProductValuePropertyName] = value;
            }
        }

        [ConfigurationProperty(productValueStepPropertyName, IsRequired = false, IsKey = false)]
        public string productValueStep
        {
            get
            {
                return (string)this[productValueStepPropertyName];
            }
            set
            {
                this[productValueStepPropertyName] = value;
            }
        }        

        [ConfigurationProperty(productValueUnitPropertyName, IsRequired = false, IsKey = false)]
        public string productValueUnit
        {
            get
            {
                return (string)this[productValueUnitPropertyName];
            }
            set
            {
                this[productValueUnitPropertyName] = value;
            }
        }

        [ConfigurationProperty(productCategoryPropertyName, IsRequired = false, IsKey = false)]
        public string productCategory
        {
            get
            {
                return (string)this[productCategoryPropertyName];
            }
            set
            {
                this[productCategoryPropertyName] = value;
            }
        }

        [ConfigurationProperty(productValuePropertyName, IsRequired = false, IsKey = false)]
        public string productValue
        {
            get
            {
                return (string)this[productValuePropertyName];
            }
            set
            {
                this[productValuePropertyName] = value;
            }
        }

        /// <summary>
        /// Optional nested collection; the framework still creates an empty CustomAttributes when
        /// the element is absent, so reading this property is not expected to return null.
        /// </summary>
        [ConfigurationProperty(CustomAttributesPropertyName, IsRequired = false, IsKey = false)]
        public CustomAttributes CustomAttributes
        {
            get
            {
                return (CustomAttributes)this[CustomAttributesPropertyName];
            }
            set
            {
                this[CustomAttributesPropertyName] = value;
            }
        }

        #endregion Declarations
    }

    /// <summary>
    /// Defines configuration element for a custom attribute of a product.
    /// </summary>
    public class CustomAttribute : ConfigurationElement
    {
        #region Declarations

        /// <summary>
        /// Both attributes are required, so a customAttribute element missing either one fails to
        /// load.
        /// </summary>
        internal const string NamePropertyName = "name";
        internal const string ValuePropertyName = "value";        

        /// <summary>
        /// Name is the key within one product's CustomAttributes, so keys are scoped to that
        /// product's list.
        /// </summary>
        [ConfigurationProperty(NamePropertyName, IsRequired = true, IsKey = true)]
        public string Name
        {
            get
            {
                return (string)this[NamePropertyName];
            }
            set
            {
                this[NamePropertyName] = value;
            }
        }

        [ConfigurationProperty(ValuePropertyName, IsRequired = true, IsKey = false)]
        public string Value
        {
            get
            {
                return (string)this[ValuePropertyName];
            }
            set
            {
                this[ValuePropertyName] = value;
            }
        }        

        #endregion Declarations
    }

    /// <summary>
    /// Represents a collection of custom attributes of a product.
    /// </summary>
    [ConfigurationCollection(typeof(CustomAttribute), CollectionType = ConfigurationElementCollectionType.BasicMapAlternate, AddItemName = "customAttribute")]
    public class CustomAttributes : ConfigurationElementCollection
    {
        #region Declarations

        internal const string CustomAttributePropertyName = "customAttribute";
        #endregion Declarations

        #region Overrides

        /// <summary>
        /// Uses the same BasicMapAlternate layout as Products, with customAttribute as the item
        /// element name.
        /// </summary>
        public override ConfigurationElementCollectionType CollectionType
        {
            get { return ConfigurationElementCollectionType.BasicMapAlternate; }
        }

        protected override bool IsElementName(string elementName)
        {
            return elementName == CustomAttributePropertyName;
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            // Items are keyed by Name, so Remove matches on the name alone.
            return ((CustomAttribute)element).Name;
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new CustomAttribute();
        }

        public CustomAttribute this[int index]
        {
            get { return (CustomAttribute)this.BaseGet(index); }
        }

        public void Add(CustomAttribute customAttribute)
        {
            BaseAdd(customAttribute);
        }

        public void Remove(CustomAttribute customAttribute)
        {
            BaseRemove(GetElementKey(customAttribute));
        }
        
        #endregion Overrides        
    }
}
