using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Configuration;

namespace Selmevik.Common.Configuration
{
    public class ExecutionContext : ConfigurationElement
    {
        [GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator","1.6.1.0")]
        internal const string LifetimeManagerPropertyName = "lifetimeManager";
        
        [GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator","1.6.1.0")]
        internal const string FallbackPropertyName = "fallback";
        
        [GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator","1.6.1.0")]
        public override bool IsReadOnly()
        {
            return false;
        }
        
        [global::System.Configuration.ConfigurationProperty(LifetimeManagerPropertyName, IsRequired=false, IsKey=false, IsDefaultCollection=false)]
        [GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator","1.6.1.0")]
        [global::System.ComponentModel.DescriptionAttribute("The LifetimeManager.")]
        public string LifetimeManager
        {
            get
            {
                return ((string)(this[ExecutionContext.LifetimeManagerPropertyName]));
            }
            set
            {
                this[ExecutionContext.LifetimeManagerPropertyName] = value;
            }
        }
        
        [global::System.Configuration.ConfigurationProperty(FallbackPropertyName, IsRequired=false, IsKey=false, IsDefaultCollection=false)]
        [global::System.ComponentModel.DescriptionAttribute("The Fallback.")]
        [GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator","1.6.1.0")]
        public bool Fallback
        {
            get
            {
                return ((bool)(this[ExecutionContext.FallbackPropertyName]));
            }
            set
            {
                this[ExecutionContext.FallbackPropertyName] = value;
            }
        }
    }
}
