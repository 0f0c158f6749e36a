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
    /// The PrintTemplate element.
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
    public class PrintTemplate : ConfigurationElement
    {
        #region Xml Property Names
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        internal const string KeyPropertyName = "key";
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
        /// Gets or sets the Key.
        /// </summary>
        /// <value>Key</value>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        [ConfigurationProperty(KeyPropertyName, IsRequired = true, IsKey = true, IsDefaultCollection = false)]
        [Description("The Key.")]
        public String Key
        {
            get
            {
                return (String)base[KeyPropertyName];
            }
            set
            {
                base[KeyPropertyName] = value;
            }
        }

        /// <summary>
        /// Gets or sets the Name.
        /// </summary>
        /// <value>Name</value>
        [Description("The Name.")]
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        [ConfigurationProperty(NamePropertyName, IsRequired = false, IsKey = false, IsDefaultCollection = false)]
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
