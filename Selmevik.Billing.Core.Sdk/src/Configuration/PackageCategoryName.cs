namespace Selmevik.Billing.Core.Sdk.Configuration
{
    #region Using
    using System;
    using System.Configuration;
    using System.Xml;
    using System.ComponentModel;
    using System.CodeDom.Compiler;
    #endregion

    /// <summary>
    /// The PackageCategoryName element.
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
    public class PackageCategoryName : ConfigurationElement
    {
        #region Xml Property Names
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        internal const string NamePropertyName = "name";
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
        /// Gets or sets the Name.
        /// </summary>
        /// <value>Name</value>
        [Description("The Name.")]
        [ConfigurationProperty(NamePropertyName, IsRequired = true, IsKey = true, IsDefaultCollection = false)]
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public String Name
        {
            get
            {
                return (String)base[NamePropertyName];
            }
            set
            {
                base[NamePropertyName] = value;
            }
        }
    }
}
