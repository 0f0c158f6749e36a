namespace Selmevik.Billing.Core.Sdk.Configuration
{
    #region Using
    using System.Configuration;
    using System.Xml;
    using System.ComponentModel;
    using System.CodeDom.Compiler;
    #endregion

    /// <summary>
    /// The Templates element.
    /// </summary>
    public class Templates : ConfigurationElement
    {
        #region Xml Property Names
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        internal const string InvoicePrintTemplatesPropertyName = "invoicePrintTemplates";
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        internal const string CreditInvoicePrintTemplatesPropertyName = "creditInvoicePrintTemplates";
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
        /// Gets or sets the InvoicePrintTemplates.
        /// </summary>
        /// <value>InvoicePrintTemplates</value>
        [Description("The InvoicePrintTemplates.")]
        [ConfigurationProperty(InvoicePrintTemplatesPropertyName, IsRequired = false, IsKey = false, IsDefaultCollection = false)]
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public PrintTemplates InvoicePrintTemplates
        {
            get
            {
                return (PrintTemplates)base[InvoicePrintTemplatesPropertyName];
            }
            set
            {
                base[InvoicePrintTemplatesPropertyName] = value;
            }
        }

        /// <summary>
        /// Gets or sets the CreditInvoicePrintTemplates.
        /// </summary>
        /// <value>CreditInvoicePrintTemplates</value>
        [ConfigurationProperty(CreditInvoicePrintTemplatesPropertyName, IsRequired = false, IsKey = false, IsDefaultCollection = false)]
        [Description("The CreditInvoicePrintTemplates.")]
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public PrintTemplates CreditInvoicePrintTemplates
        {
            get
            {
                return (PrintTemplates)base[CreditInvoicePrintTemplatesPropertyName];
            }
            set
            {
                base[CreditInvoicePrintTemplatesPropertyName] = value;
            }
        }
    }
}
