namespace Selmevik.Billing.Core.Sdk.Configuration
{
    using System.Configuration;
    using System.ComponentModel;
    using System.CodeDom.Compiler;

    /// <summary>
    /// Configuration.SearchObjectProperty
    /// </summary>
    public class SearchObjectProperty : ConfigurationElement
    {
        /// <summary>
        /// Name : name
        /// </summary>
        [GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
		internal const string NamePropertyName = "name";
        /// <summary>
        /// IsReadOnly
        /// </summary>
        [GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public override bool IsReadOnly() {
            
            return false;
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
    }
}
