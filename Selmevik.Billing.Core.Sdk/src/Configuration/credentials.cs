using System.Configuration;
using System.CodeDom.Compiler;

namespace Selmevik.Billing.Core.Sdk.Configuration
{
    /// <summary>
    /// credentials.
    /// </summary>
    public class credentials : ConfigurationElement
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public override bool IsReadOnly()
        {
            return false;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        internal const string UsernamePropertyName = "username";

        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        [ConfigurationProperty(UsernamePropertyName, IsRequired = false, IsKey = false, IsDefaultCollection = false)]
        [System.ComponentModel.DescriptionAttribute("The Username.")]
        public string Username
        {
            get
            {
                return ((string)(base[UsernamePropertyName]));
            }
            set
            {
                base[UsernamePropertyName] = value;
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        internal const string PasswordPropertyName = "password";

        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        [ConfigurationProperty(PasswordPropertyName, IsRequired = false, IsKey = false, IsDefaultCollection = false)]
        [System.ComponentModel.DescriptionAttribute("The Password.")]
        public string Password
        {
            get
            {
                return ((string)(base[PasswordPropertyName]));
            }
            set
            {
                base[PasswordPropertyName] = value;
            }
        }
    }
}
