namespace Selmevik.Billing.Core.Sdk.Configuration
{
    using System;
    using System.Configuration;
    using System.ComponentModel;
    using System.CodeDom.Compiler;

    /// <summary>
    /// Configuration.SearchPropertyObjectConfig
    /// </summary>
    public class SearchPropertyObjectConfig : ConfigurationElement
    {
        /// <summary>
        /// Type : type
        /// </summary>
        [GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
		internal const string TypePropertyName = "type";
        /// <summary>
        /// ForSearch : forSearch
        /// </summary>
        [GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
		internal const string ForSearchPropertyName = "forSearch";
        /// <summary>
        /// Name : name
        /// </summary>
        [GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
		internal const string NamePropertyName = "name";
        /// <summary>
        /// AllowedStates : allowedStates
        /// </summary>
        [GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
		internal const string AllowedStatesPropertyName = "allowedStates";
        /// <summary>
        /// Properties : properties
        /// </summary>
        [GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
		internal const string PropertiesPropertyName = "properties";
        /// <summary>
        /// AllowedTypes : allowedTypes
        /// </summary>
        [GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
		internal const string AllowedTypesPropertyName = "allowedTypes";

        /// <summary>
        /// IsReadOnly
        /// </summary>
        [GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public override bool IsReadOnly() {
            
            return false;
        }

        /// <summary>
        /// The Type.
        /// </summary>
        [ConfigurationProperty("type", IsKey=false, IsDefaultCollection=false, IsRequired=true)]
        [Description("The Type.")]
        [GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public string Type
        {
            get { return ((string)(this[TypePropertyName])); }
            set { this[TypePropertyName] = value; }
        }

        /// <summary>
        /// The ForSearch.
        /// </summary>
        [ConfigurationProperty("forSearch", IsKey=false, IsDefaultCollection=false, IsRequired=true)]
        [Description("The ForSearch.")]
        [GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public string ForSearch
        {
            get { return ((string)(this[ForSearchPropertyName])); }
            set { this[ForSearchPropertyName] = value; }
        }

        /// <summary>
        /// The Name.
        /// </summary>
        [ConfigurationProperty("name", IsKey=true, IsDefaultCollection=false, IsRequired=true)]
        [Description("The Name.")]
        [GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public string Name
        {
            get { return ((string)(this[NamePropertyName])); }
            set { this[NamePropertyName] = value; }
        }
        /// <summary>
        /// The AllowedStates.
        /// </summary>
        [ConfigurationProperty("allowedStates", IsKey=false, IsDefaultCollection=false, IsRequired=false)]
        [Description("The AllowedStates.")]
        [GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public SearchObjectAllowedStates AllowedStates
        {
            get { return ((SearchObjectAllowedStates)(this[AllowedStatesPropertyName])); }
            set { this[AllowedStatesPropertyName] = value; }
        }
        /// <summary>
        /// The Properties.
        /// </summary>
        [ConfigurationProperty("properties", IsKey=false, IsDefaultCollection=false, IsRequired=false)]
        [Description("The Properties.")]
        [GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public SearchObjectProperties Properties
        {
            get { return ((SearchObjectProperties)(this[PropertiesPropertyName])); }
            set { this[PropertiesPropertyName] = value; }
        }
        /// <summary>
        /// The AllowedTypes.
        /// </summary>
        [ConfigurationProperty("allowedTypes", IsKey=false, IsDefaultCollection=false, IsRequired=false)]
        [Description("The AllowedTypes.")]
        [GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public SearchObjectAllowedTypes AllowedTypes
        {
            get { return ((SearchObjectAllowedTypes)(this[AllowedTypesPropertyName])); }
            set { this[AllowedTypesPropertyName] = value; }
        }
    }
}
