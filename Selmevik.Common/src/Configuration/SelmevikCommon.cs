using System.Configuration;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.CodeDom.Compiler;


namespace Selmevik.Common.Configuration 
{
    public class SelmevikCommon : ConfigurationSection
    {
        [GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator","1.6.1.0")]
        internal const string SelmevikCommonSectionName = "selmevikCommon";

        [GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator","1.6.1.0")]
        internal const string XmlnsPropertyName = "xmlns";
        
        [GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator","1.6.1.0")]
        internal const string ExecutionContextPropertyName = "executionContext";

        [GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator","1.6.1.0")]
        public static SelmevikCommon Instance
        {
            get
            {
                return ((SelmevikCommon)(ConfigurationManager.GetSection(SelmevikCommon.SelmevikCommonSectionName)));
            }
        }
        
        [ConfigurationProperty(XmlnsPropertyName, IsRequired=false)]
        [GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator","1.6.1.0")]
        public string Xmlns
        {
            get
            {
                return ((string)(this[SelmevikCommon.XmlnsPropertyName]));
            }
        }
        
        [GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator","1.6.1.0")]
        public override bool IsReadOnly()
        {
            return false;
        }
        
        
        [global::System.ComponentModel.DescriptionAttribute("The ExecutionContext.")]
        [ConfigurationProperty(ExecutionContextPropertyName, IsRequired=false)]
        [GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator","1.6.1.0")]
        public global::Selmevik.Common.Configuration.ExecutionContext ExecutionContext
        {
            get
            {
                return ((global::Selmevik.Common.Configuration.ExecutionContext)(this[SelmevikCommon.ExecutionContextPropertyName]));
            }
            set
            {
                this[SelmevikCommon.ExecutionContextPropertyName] = value;
            }
        }
    }
}
