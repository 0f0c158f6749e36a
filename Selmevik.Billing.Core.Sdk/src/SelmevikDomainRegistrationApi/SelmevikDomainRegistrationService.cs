namespace Selmevik.Billing.Core.Sdk.SelmevikDomainRegistrationApi {
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <remarks>
    /// Client proxy of the domain registration web service (web-reference style), with only the
    /// DomainCheck operation that DomainHelper calls.
    /// </remarks>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SelmevikDomainRegistrationServiceSoap", Namespace="http://tempuri.org/")]
    public partial class SelmevikDomainRegistrationService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public SelmevikDomainRegistrationService() {
            this.Url = global::Selmevik.Billing.Core.Sdk.Properties.Settings.Default.Selmevik_Billing_Core_Sdk_SelmevikDomainRegistrationApi_SelmevikDomainRegistrationService;
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DomainCheck", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public xsdSelmevik_DomainRegistrationResponse DomainCheck(string domain) {
            object[] results = this.Invoke("DomainCheck", new object[] {
                        domain});
            return ((xsdSelmevik_DomainRegistrationResponse)(results[0]));
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="Selmevik_DomainRegistrationResponse", Namespace="http://tempuri.org/")]
    public partial class xsdSelmevik_DomainRegistrationResponse {
        
        private int completedField;
        
        private int successField;
        
        private object responseField;
        
        /// <remarks/>
        public int completed {
            get {
                return this.completedField;
            }
            set {
                this.completedField = value;
            }
        }
        
        /// <remarks/>
        public int success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }
        
        /// <remarks>The answer's elements (e.g. exists), read as XmlNode[].</remarks>
        public object response {
            get {
                return this.responseField;
            }
            set {
                this.responseField = value;
            }
        }
    }
}
