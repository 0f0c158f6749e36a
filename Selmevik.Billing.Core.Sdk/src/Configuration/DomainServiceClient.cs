using System.Configuration;
using System.CodeDom.Compiler;

namespace Selmevik.Billing.Core.Sdk.Configuration
{
    public class DomainServiceClient : ConfigurationSection
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        internal const string DomainServiceClientSectionName = "domainServiceClient";

        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public static DomainServiceClient Instance
        {
            get
            {
                return ((DomainServiceClient)(ConfigurationManager.GetSection(DomainServiceClientSectionName)));
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        internal const string XmlnsPropertyName = "xmlns";

        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        [ConfigurationProperty(XmlnsPropertyName, IsRequired = false, IsKey = false, IsDefaultCollection = false)]
        public string Xmlns
        {
            get
            {
                return ((string)(base[XmlnsPropertyName]));
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public override bool IsReadOnly()
        {
            return false;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        internal const string UrlPropertyName = "url";

        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        [ConfigurationProperty(UrlPropertyName, IsRequired = false, IsKey = false, IsDefaultCollection = false)]
        [System.ComponentModel.DescriptionAttribute("The Url.")]
        public string Url
        {
            get
            {
                return ((string)(base[UrlPropertyName]));
            }
            set
            {
                base[UrlPropertyName] = value;
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        internal const string credentialsPropertyName = "credentials";

        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        [ConfigurationProperty(credentialsPropertyName, IsRequired = false, IsKey = false, IsDefaultCollection = false)]
        [System.ComponentModel.DescriptionAttribute("The credentials.")]
        public Selmevik.Billing.Core.Sdk.Configuration.credentials credentials
        {
            get
            {
                return ((Selmevik.Billing.Core.Sdk.Configuration.credentials)(base[credentialsPropertyName]));
            }
            set
            {
                base[credentialsPropertyName] = value;
            }
        }
    }
}
