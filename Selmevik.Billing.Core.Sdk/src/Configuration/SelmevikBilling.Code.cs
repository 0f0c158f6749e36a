namespace Selmevik.Billing.Core.Sdk.Configuration
{
    using System;
    using System.ComponentModel;
    using System.Configuration;
    using System.Linq;
    
    
    /// <summary>
    /// Configuration section and elements for configuration file section: selmevikBilling
    /// </summary>
    public class SelmevikBilling : ConfigurationSection
    {
        /// <summary>
        /// The name of this configuration section.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        internal const string SelmevikBillingSectionName = "selmevikBilling";

        /// <summary>
        /// Gets the Selmevik Billing configuration section.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public static SelmevikBilling Instance
        {
            get
            {
                return ((SelmevikBilling)(System.Configuration.ConfigurationManager.GetSection(SelmevikBillingSectionName)));
            }
        }
        
        /// <summary>
        /// The XmlNamespace used in the configuration file.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        internal const string XmlnsPropertyName = "xmlns";
        
        /// <summary>
        /// Gets the XmlNamespace used in the configuration file.
        /// </summary>
        [ConfigurationProperty(XmlnsPropertyName, IsRequired=false, IsKey=false, IsDefaultCollection=false)]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public string Xmlns
        {
            get
            {
                return ((string)(base[XmlnsPropertyName]));
            }
        }
        
        /// <summary>
        /// True if this instance is read-only; otherwise, false.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public override bool IsReadOnly()
        {
            return false;
        }        
        
        /// <summary>
        /// The ProvisioningPluginName.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        internal const string ProvisioningPluginNamePropertyName = "provisioningPluginName";
        
        /// <summary>
        /// Gets or sets the ProvisioningPluginName.
        /// </summary>
        [ConfigurationProperty(ProvisioningPluginNamePropertyName, IsRequired=true, IsKey=false, IsDefaultCollection=false)]
        [System.ComponentModel.Description("The ProvisioningPluginName.")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public string ProvisioningPluginName
        {
            get
            {
                return ((string)(base[ProvisioningPluginNamePropertyName]));
            }
            set
            {
                base[ProvisioningPluginNamePropertyName] = value;
            }
        }
        
        /// <summary>
        /// The InvoiceTemplatingPluginName.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        internal const string InvoiceTemplatingPluginNamePropertyName = "invoiceTemplatingPluginName";
        
        /// <summary>
        /// Gets or sets the InvoiceTemplatingPluginName.
        /// </summary>
        [ConfigurationProperty(InvoiceTemplatingPluginNamePropertyName, IsRequired=false, IsKey=false, IsDefaultCollection=false)]
        [System.ComponentModel.Description("The InvoiceTemplatingPluginName.")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public string InvoiceTemplatingPluginName
        {
            get
            {
                return ((string)(base[InvoiceTemplatingPluginNamePropertyName]));
            }
            set
            {
                base[InvoiceTemplatingPluginNamePropertyName] = value;
            }
        }
        
        /// <summary>
        /// The ReferenceNumberPluginName.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        internal const string ReferenceNumberPluginNamePropertyName = "referenceNumberPluginName";
        
        /// <summary>
        /// Gets or sets the ReferenceNumberPluginName.
        /// </summary>
        [ConfigurationProperty(ReferenceNumberPluginNamePropertyName, IsRequired=false, IsKey=false, IsDefaultCollection=false)]
        [System.ComponentModel.Description("The ReferenceNumberPluginName.")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public string ReferenceNumberPluginName
        {
            get
            {
                return ((string)(base[ReferenceNumberPluginNamePropertyName]));
            }
            set
            {
                base[ReferenceNumberPluginNamePropertyName] = value;
            }
        }
        
        /// <summary>
        /// The InvoicePaymentPeriod.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        internal const string InvoicePaymentPeriodPropertyName = "invoicePaymentPeriod";
        
        /// <summary>
        /// Gets or sets the InvoicePaymentPeriod.
        /// </summary>
        [ConfigurationProperty(InvoicePaymentPeriodPropertyName, IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue=10)]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        [System.ComponentModel.Description("Number of days.")]
        public int InvoicePaymentPeriod
        {
            get
            {
                return ((int)(base[InvoicePaymentPeriodPropertyName]));
            }
            set
            {
                base[InvoicePaymentPeriodPropertyName] = value;
            }
        }
        
        /// <summary>
        /// The HostingCategoryName.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        internal const string HostingCategoryNamePropertyName = "hostingCategoryName";
        
        /// <summary>
        /// Gets or sets the HostingCategoryName.
        /// </summary>
        [ConfigurationProperty(HostingCategoryNamePropertyName, IsRequired=false, IsKey=false, IsDefaultCollection=false)]
        [System.ComponentModel.Description("The HostingCategoryName.")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public string HostingCategoryName
        {
            get
            {
                return ((string)(base[HostingCategoryNamePropertyName]));
            }
            set
            {
                base[HostingCategoryNamePropertyName] = value;
            }
        }
        
        /// <summary>
        /// The OnlyRoleBasedAuthorization.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        internal const string OnlyRoleBasedAuthorizationPropertyName = "onlyRoleBasedAuthorization";
        
        /// <summary>
        /// Gets or sets the OnlyRoleBasedAuthorization.
        /// </summary>
        [ConfigurationProperty(OnlyRoleBasedAuthorizationPropertyName, IsRequired=false, IsKey=false, IsDefaultCollection=false)]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        [System.ComponentModel.Description("The OnlyRoleBasedAuthorization.")]
        public bool OnlyRoleBasedAuthorization
        {
            get
            {
                return ((bool)(base[OnlyRoleBasedAuthorizationPropertyName]));
            }
            set
            {
                base[OnlyRoleBasedAuthorizationPropertyName] = value;
            }
        }
        
        /// <summary>
        /// The AllignServicesWithMainSubscription.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        internal const string AllignServicesWithMainSubscriptionPropertyName = "allignServicesWithMainSubscription";
        
        /// <summary>
        /// Gets or sets the AllignServicesWithMainSubscription.
        /// </summary>
        [ConfigurationProperty(AllignServicesWithMainSubscriptionPropertyName, IsRequired=false, IsKey=false, IsDefaultCollection=false)]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        [System.ComponentModel.Description("The AllignServicesWithMainSubscription.")]
        public bool AllignServicesWithMainSubscription
        {
            get
            {
                return ((bool)(base[AllignServicesWithMainSubscriptionPropertyName]));
            }
            set
            {
                base[AllignServicesWithMainSubscriptionPropertyName] = value;
            }
        }
        
        /// <summary>
        /// The DomainCategoryName.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        internal const string DomainCategoryNamePropertyName = "domainCategoryName";
        
        /// <summary>
        /// Gets or sets the DomainCategoryName.
        /// </summary>
        [ConfigurationProperty(DomainCategoryNamePropertyName, IsRequired=false, IsKey=false, IsDefaultCollection=false)]
        [System.ComponentModel.Description("The DomainCategoryName.")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public string DomainCategoryName
        {
            get
            {
                return ((string)(base[DomainCategoryNamePropertyName]));
            }
            set
            {
                base[DomainCategoryNamePropertyName] = value;
            }
        }
        
        /// <summary>
        /// The SendInvoiceEmailSubjectFormat.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        internal const string SendInvoiceEmailSubjectFormatPropertyName = "sendInvoiceEmailSubjectFormat";
        
        /// <summary>
        /// Gets or sets the SendInvoiceEmailSubjectFormat.
        /// </summary>
        [ConfigurationProperty(SendInvoiceEmailSubjectFormatPropertyName, IsRequired=false, IsKey=false, IsDefaultCollection=false)]
        [System.ComponentModel.Description("The SendInvoiceEmailSubjectFormat.")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public string SendInvoiceEmailSubjectFormat
        {
            get
            {
                return ((string)(base[SendInvoiceEmailSubjectFormatPropertyName]));
            }
            set
            {
                base[SendInvoiceEmailSubjectFormatPropertyName] = value;
            }
        }
        
        /// <summary>
        /// The ItemEmailSubjectTemplateNameFormat.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        internal const string ItemEmailSubjectTemplateNameFormatPropertyName = "itemEmailSubjectTemplateNameFormat";
        
        /// <summary>
        /// Gets or sets the ItemEmailSubjectTemplateNameFormat.
        /// </summary>
        [ConfigurationProperty(ItemEmailSubjectTemplateNameFormatPropertyName, IsRequired=false, IsKey=false, IsDefaultCollection=false)]
        [System.ComponentModel.Description("The ItemEmailSubjectTemplateNameFormat.")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public string ItemEmailSubjectTemplateNameFormat
        {
            get
            {
                return ((string)(base[ItemEmailSubjectTemplateNameFormatPropertyName]));
            }
            set
            {
                base[ItemEmailSubjectTemplateNameFormatPropertyName] = value;
            }
        }
        
        /// <summary>
        /// The ItemEmailBodyTemplateNameFormat.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        internal const string ItemEmailBodyTemplateNameFormatPropertyName = "itemEmailBodyTemplateNameFormat";
        
        /// <summary>
        /// Gets or sets the ItemEmailBodyTemplateNameFormat.
        /// </summary>
        [ConfigurationProperty(ItemEmailBodyTemplateNameFormatPropertyName, IsRequired=false, IsKey=false, IsDefaultCollection=false)]
        [System.ComponentModel.Description("The ItemEmailBodyTemplateNameFormat.")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public string ItemEmailBodyTemplateNameFormat
        {
            get
            {
                return ((string)(base[ItemEmailBodyTemplateNameFormatPropertyName]));
            }
            set
            {
                base[ItemEmailBodyTemplateNameFormatPropertyName] = value;
            }
        }
        
        /// <summary>
        /// The DomainNameRegex.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        internal const string DomainNameRegexPropertyName = "domainNameRegex";
        
        /// <summary>
        /// Gets or sets the DomainNameRegex.
        /// </summary>
        [ConfigurationProperty(DomainNameRegexPropertyName, IsRequired=false, IsKey=false, IsDefaultCollection=false)]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        [System.ComponentModel.Description("The DomainNameRegex.")]
        public string DomainNameRegex
        {
            get
            {
                return ((string)(base[DomainNameRegexPropertyName]));
            }
            set
            {
                base[DomainNameRegexPropertyName] = value;
            }
        }
        
        /// <summary>
        /// The AutocreditDelay.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        internal const string AutocreditDelayPropertyName = "autocreditDelay";
        
        /// <summary>
        /// Gets or sets the AutocreditDelay.
        /// </summary>
        [ConfigurationProperty(AutocreditDelayPropertyName, IsRequired=false, IsKey=false, IsDefaultCollection=false)]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        [System.ComponentModel.Description("The AutocreditDelay.")]
        public int AutocreditDelay
        {
            get
            {
                return ((int)(base[AutocreditDelayPropertyName]));
            }
            set
            {
                base[AutocreditDelayPropertyName] = value;
            }
        }
        
        /// <summary>
        /// The ClientInternalEmail.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        internal const string ClientInternalEmailPropertyName = "clientInternalEmail";
        
        /// <summary>
        /// Gets or sets the ClientInternalEmail.
        /// </summary>
        [ConfigurationProperty(ClientInternalEmailPropertyName, IsRequired=false, IsKey=false, IsDefaultCollection=false)]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        [System.ComponentModel.Description("The ClientInternalEmail.")]
        public string ClientInternalEmail
        {
            get
            {
                return ((string)(base[ClientInternalEmailPropertyName]));
            }
            set
            {
                base[ClientInternalEmailPropertyName] = value;
            }
        }
        
        /// <summary>
        /// The PermanentCampaignCode.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        internal const string PermanentCampaignCodePropertyName = "permanentCampaignCode";
        
        /// <summary>
        /// Gets or sets the PermanentCampaignCode.
        /// </summary>
        [ConfigurationProperty(PermanentCampaignCodePropertyName, IsRequired=false, IsKey=false, IsDefaultCollection=false)]
        [System.ComponentModel.Description("The PermanentCampaignCode.")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public string PermanentCampaignCode
        {
            get
            {
                return ((string)(base[PermanentCampaignCodePropertyName]));
            }
            set
            {
                base[PermanentCampaignCodePropertyName] = value;
            }
        }
        
        /// <summary>
        /// The Authorization.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        internal const string AuthorizationPropertyName = "authorization";
        
        /// <summary>
        /// Gets or sets the Authorization.
        /// </summary>
        [ConfigurationProperty(AuthorizationPropertyName, IsRequired=false, IsKey=false, IsDefaultCollection=false)]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        [System.ComponentModel.Description("The Authorization.")]
        public Authorization Authorization
        {
            get
            {
                return ((Authorization)(base[AuthorizationPropertyName]));
            }
            set
            {
                base[AuthorizationPropertyName] = value;
            }
        }
        
        /// <summary>
        /// The StateRules.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        internal const string StateRulesPropertyName = "stateRules";
        
        /// <summary>
        /// Gets or sets the StateRules.
        /// </summary>
        [ConfigurationProperty(StateRulesPropertyName, IsRequired=false, IsKey=false, IsDefaultCollection=false)]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        [System.ComponentModel.Description("The StateRules.")]
        public StateRules StateRules
        {
            get
            {
                return ((StateRules)(base[StateRulesPropertyName]));
            }
            set
            {
                base[StateRulesPropertyName] = value;
            }
        }
        
        /// <summary>
        /// The ItemCategories.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        internal const string ItemCategoriesPropertyName = "itemCategories";
        
        /// <summary>
        /// Gets or sets the ItemCategories.
        /// </summary>
        [ConfigurationProperty(ItemCategoriesPropertyName, IsRequired=false, IsKey=false, IsDefaultCollection=false)]
        [System.ComponentModel.Description("The ItemCategories.")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public ItemCategories ItemCategories
        {
            get
            {
                return ((ItemCategories)(base[ItemCategoriesPropertyName]));
            }
            set
            {
                base[ItemCategoriesPropertyName] = value;
            }
        }
        
        /// <summary>
        /// The ProvisioningServiceRenewal.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        internal const string ProvisioningServiceRenewalPropertyName = "provisioningServiceRenewal";
        
        /// <summary>
        /// Gets or sets the ProvisioningServiceRenewal.
        /// </summary>
        [ConfigurationProperty(ProvisioningServiceRenewalPropertyName, IsRequired=false, IsKey=false, IsDefaultCollection=false)]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        [System.ComponentModel.Description("The ProvisioningServiceRenewal.")]
        public ProvisioningServiceRenewal ProvisioningServiceRenewal
        {
            get
            {
                return ((ProvisioningServiceRenewal)(base[ProvisioningServiceRenewalPropertyName]));
            }
            set
            {
                base[ProvisioningServiceRenewalPropertyName] = value;
            }
        }
        
        /// <summary>
        /// The SubscribtionProvisioningProcess.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        internal const string SubscribtionProvisioningProcessPropertyName = "subscribtionProvisioningProcess";
        
        /// <summary>
        /// Gets or sets the SubscribtionProvisioningProcess.
        /// </summary>
        [ConfigurationProperty(SubscribtionProvisioningProcessPropertyName, IsRequired=false, IsKey=false, IsDefaultCollection=false)]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        [System.ComponentModel.Description("The SubscribtionProvisioningProcess.")]
        public SubscriptionProvisioningProcess SubscribtionProvisioningProcess
        {
            get
            {
                return ((SubscriptionProvisioningProcess)(base[SubscribtionProvisioningProcessPropertyName]));
            }
            set
            {
                base[SubscribtionProvisioningProcessPropertyName] = value;
            }
        }
        
        /// <summary>
        /// The PdfPrintLocation.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        internal const string PdfPrintLocationPropertyName = "pdfPrintLocation";
        
        /// <summary>
        /// Gets or sets the PdfPrintLocation.
        /// </summary>
        [ConfigurationProperty(PdfPrintLocationPropertyName, IsRequired=false, IsKey=false, IsDefaultCollection=false)]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        [System.ComponentModel.Description("The PdfPrintLocation.")]
        public PdfPrintLocation PdfPrintLocation
        {
            get
            {
                return ((PdfPrintLocation)(base[PdfPrintLocationPropertyName]));
            }
            set
            {
                base[PdfPrintLocationPropertyName] = value;
            }
        }
        
        /// <summary>
        /// The Templates.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        internal const string TemplatesPropertyName = "templates";
        
        /// <summary>
        /// Gets or sets the Templates.
        /// </summary>
        [ConfigurationProperty(TemplatesPropertyName, IsRequired=false, IsKey=false, IsDefaultCollection=false)]
        [System.ComponentModel.Description("The Templates.")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public Templates Templates
        {
            get
            {
                return ((Templates)(base[TemplatesPropertyName]));
            }
            set
            {
                base[TemplatesPropertyName] = value;
            }
        }
        
        /// <summary>
        /// The AllowedSubscriptionProductChange.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        internal const string AllowedSubscriptionProductChangePropertyName = "allowedSubscriptionProductChange";
        
        /// <summary>
        /// Gets or sets the AllowedSubscriptionProductChange.
        /// </summary>
        [ConfigurationProperty(AllowedSubscriptionProductChangePropertyName, IsRequired=false, IsKey=false, IsDefaultCollection=false)]
        [System.ComponentModel.Description("The AllowedSubscriptionProductChange.")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public ItemCategories AllowedSubscriptionProductChange
        {
            get
            {
                return ((ItemCategories)(base[AllowedSubscriptionProductChangePropertyName]));
            }
            set
            {
                base[AllowedSubscriptionProductChangePropertyName] = value;
            }
        }
        
        /// <summary>
        /// The PackageCategoryNames.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        internal const string PackageCategoryNamesPropertyName = "packageCategoryNames";
        
        /// <summary>
        /// Gets or sets the PackageCategoryNames.
        /// </summary>
        [ConfigurationProperty(PackageCategoryNamesPropertyName, IsRequired=false, IsKey=false, IsDefaultCollection=false)]
        [System.ComponentModel.Description("The PackageCategoryNames.")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public PackageCategoryNames PackageCategoryNames
        {
            get
            {
                return ((PackageCategoryNames)(base[PackageCategoryNamesPropertyName]));
            }
            set
            {
                base[PackageCategoryNamesPropertyName] = value;
            }
        }
        
        /// <summary>
        /// The ProvisioningOrders.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        internal const string ProvisioningOrdersPropertyName = "provisioningOrders";
        
        /// <summary>
        /// Gets or sets the ProvisioningOrders.
        /// </summary>
        [ConfigurationProperty(ProvisioningOrdersPropertyName, IsRequired=false, IsKey=false, IsDefaultCollection=false)]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        [System.ComponentModel.Description("The ProvisioningOrders.")]
        public ProvisioningOrders ProvisioningOrders
        {
            get
            {
                return ((ProvisioningOrders)(base[ProvisioningOrdersPropertyName]));
            }
            set
            {
                base[ProvisioningOrdersPropertyName] = value;
            }
        }
    }
    
    /// <summary>
    /// Authorization
    /// </summary>
    public class Authorization : ConfigurationElement
    {
        /// <summary>
        /// True if this instance is read-only; otherwise, false.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public override bool IsReadOnly()
        {
            return false;
        }
        
        /// <summary>
        /// The OperationContainers.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        internal const string OperationContainersPropertyName = "operationContainers";
        
        /// <summary>
        /// Gets or sets the OperationContainers.
        /// </summary>
        [ConfigurationProperty(OperationContainersPropertyName, IsRequired=false, IsKey=false, IsDefaultCollection=false)]
        [System.ComponentModel.Description("The OperationContainers.")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public OperationContainer OperationContainers
        {
            get
            {
                return ((OperationContainer)(base[OperationContainersPropertyName]));
            }
            set
            {
                base[OperationContainersPropertyName] = value;
            }
        }
        
        /// <summary>
        /// The ObjectResolvers.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        internal const string ObjectResolversPropertyName = "objectResolvers";
        
        /// <summary>
        /// Gets or sets the ObjectResolvers.
        /// </summary>
        [ConfigurationProperty(ObjectResolversPropertyName, IsRequired=false, IsKey=false, IsDefaultCollection=false)]
        [System.ComponentModel.Description("The ObjectResolvers.")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public ObjectResolver ObjectResolvers
        {
            get
            {
                return ((ObjectResolver)(base[ObjectResolversPropertyName]));
            }
            set
            {
                base[ObjectResolversPropertyName] = value;
            }
        }
        
        /// <summary>
        /// The ExplicitlyAllowedUsers.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        internal const string ExplicitlyAllowedUsersPropertyName = "explicitlyAllowedUsers";
        
        /// <summary>
        /// Gets or sets the ExplicitlyAllowedUsers.
        /// </summary>
        [ConfigurationProperty(ExplicitlyAllowedUsersPropertyName, IsRequired=false, IsKey=false, IsDefaultCollection=false)]
        [System.ComponentModel.Description("The ExplicitlyAllowedUsers.")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public ExplicitlyAllowedUser ExplicitlyAllowedUsers
        {
            get
            {
                return ((ExplicitlyAllowedUser)(base[ExplicitlyAllowedUsersPropertyName]));
            }
            set
            {
                base[ExplicitlyAllowedUsersPropertyName] = value;
            }
        }
    }
    
    /// <summary>
    /// OperationContainer
    /// </summary>
    [ConfigurationCollection(typeof(AuthorizationContainer), CollectionType=ConfigurationElementCollectionType.BasicMapAlternate, AddItemName="operationContainer")]
    public class OperationContainer : ConfigurationElementCollection
    {
        /// <summary>
        /// The name of this configuration element.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        internal const string AuthorizationContainerPropertyName = "operationContainer";
        
        /// <summary>
        /// Gets the type of the <see cref="T:System.Configuration.ConfigurationElementCollection"/>.
        /// </summary>
        ///
        /// <returns>
        /// The <see cref="T:System.Configuration.ConfigurationElementCollectionType"/> of this collection.
        /// </returns>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public override ConfigurationElementCollectionType CollectionType
        {
            get
            {
                return ConfigurationElementCollectionType.BasicMapAlternate;
            }
        }
        
        /// <summary>
        /// Gets the name used to identify this collection of elements in the configuration file when overridden in a derived class.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        protected override string ElementName
        {
            get
            {
                return AuthorizationContainerPropertyName;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        protected override bool IsElementName(string elementName)
        {
            return (elementName == AuthorizationContainerPropertyName);
        }
        
        /// <summary>
        /// Gets the element key for a specified configuration element when overridden in a derived class.
        /// </summary>
        ///
        /// <returns>
        /// An <see cref="T:System.Object"/> that acts as the key for the specified <see cref="T:System.Configuration.ConfigurationElement"/>.
        /// </returns>
        ///
        /// <param name="element">The <see cref="T:System.Configuration.ConfigurationElement"/> to return the key for.
        /// </param>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((AuthorizationContainer)(element)).FullClassName;
        }
        
        /// <summary>
        /// When overridden in a derived class, creates a new <see cref="T:System.Configuration.ConfigurationElement"/>.
        /// </summary>
        ///
        /// <returns>
        /// A new <see cref="T:System.Configuration.ConfigurationElement"/>.
        /// </returns>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        protected override ConfigurationElement CreateNewElement()
        {
            return new AuthorizationContainer();
        }
        
        /// <summary>
        /// Gets the <see cref="AuthorizationContainer"/> at the specified index.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public AuthorizationContainer this[int index]
        {
            get
            {
                return ((AuthorizationContainer)(BaseGet(index)));
            }
        }
       
        /// <summary>
        /// Gets the <see cref="AuthorizationContainer"/> with the specified full class name.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public AuthorizationContainer this[object fullClassName]
        {
            get
            {
                return ((AuthorizationContainer)(BaseGet(fullClassName)));
            }
        }
        
        /// <summary>
        /// Adds a configuration element to the configuration file.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public void Add(AuthorizationContainer operationContainer)
        {
            BaseAdd(operationContainer);
        }
        
        /// <summary>
        /// Removes a configuration element from the configuration file.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public void Remove(AuthorizationContainer operationContainer)
        {
            BaseRemove(GetElementKey(operationContainer));
            }
        
        /// <summary>
        /// True if the <see cref = "T:System.Configuration.ConfigurationElementCollection" /> is read-only; otherwise, false.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public override bool IsReadOnly()
        {
            return false;
        }        
    }
    
    /// <summary>
    /// ObjectResolver
    /// </summary>
    [ConfigurationCollection(typeof(AuthorizationContainer), CollectionType=ConfigurationElementCollectionType.BasicMapAlternate, AddItemName="objectResolver")]
    public class ObjectResolver : ConfigurationElementCollection
    {
        /// <summary>
        /// The name of this configuration element.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        internal const string AuthorizationContainerPropertyName = "objectResolver";
        
        /// <summary>
        /// Gets the type of the <see cref="T:System.Configuration.ConfigurationElementCollection"/>.
        /// </summary>
        ///
        /// <returns>
        /// The <see cref="T:System.Configuration.ConfigurationElementCollectionType"/> of this collection.
        /// </returns>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public override ConfigurationElementCollectionType CollectionType
        {
            get
            {
                return ConfigurationElementCollectionType.BasicMapAlternate;
            }
        }
        
        /// <summary>
        /// Gets the name used to identify this collection of elements in the configuration file when overridden in a derived class.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        protected override string ElementName
        {
            get
            {
                return AuthorizationContainerPropertyName;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        protected override bool IsElementName(string elementName)
        {
            return (elementName == AuthorizationContainerPropertyName);
        }
        
        /// <summary>
        /// Gets the element key for a specified configuration element when overridden in a derived class.
        /// </summary>
        ///
        /// <returns>
        /// An <see cref="T:System.Object"/> that acts as the key for the specified <see cref="T:System.Configuration.ConfigurationElement"/>.
        /// </returns>
        ///
        /// <param name="element">The <see cref="T:System.Configuration.ConfigurationElement"/> to return the key for.
        /// </param>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((AuthorizationContainer)(element)).FullClassName;
        }
        
        /// <summary>
        /// When overridden in a derived class, creates a new <see cref="T:System.Configuration.ConfigurationElement"/>.
        /// </summary>
        ///
        /// <returns>
        /// A new <see cref="T:System.Configuration.ConfigurationElement"/>.
        /// </returns>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        protected override ConfigurationElement CreateNewElement()
        {
            return new AuthorizationContainer();
        }
        
        /// <summary>
        /// Gets the <see cref="AuthorizationContainer"/> at the specified index.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public AuthorizationContainer this[int index]
        {
            get
            {
                return ((AuthorizationContainer)(BaseGet(index)));
            }
        }
       
        /// <summary>
        /// Gets the <see cref="AuthorizationContainer"/> with the specified full class name.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public AuthorizationContainer this[object fullClassName]
        {
            get
            {
                return ((AuthorizationContainer)(BaseGet(fullClassName)));
            }
        }
        
        /// <summary>
        /// Adds a configuration element to the configuration file.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public void Add(AuthorizationContainer objectResolver)
        {
            BaseAdd(objectResolver);
        }
        
        /// <summary>
        /// Removes a configuration element from the configuration file.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public void Remove(AuthorizationContainer objectResolver)
        {
            BaseRemove(GetElementKey(objectResolver));
            }
        
        /// <summary>
        /// True if the <see cref = "T:System.Configuration.ConfigurationElementCollection" /> is read-only; otherwise, false.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public override bool IsReadOnly()
        {
            return false;
        }        
    }
    
    /// <summary>
    /// AuthorizationContainer
    /// </summary>
    public class AuthorizationContainer : ConfigurationElement
    {
        /// <summary>
        /// True if this instance is read-only; otherwise, false.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public override bool IsReadOnly()
        {
            return false;
        }
        
        /// <summary>
        /// The FullClassName.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        internal const string FullClassNamePropertyName = "fullClassName";
        
        /// <summary>
        /// Gets or sets the FullClassName.
        /// </summary>
        [ConfigurationProperty(FullClassNamePropertyName, IsRequired=true, IsKey=true, IsDefaultCollection=false)]
        [System.ComponentModel.Description("The FullClassName.")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
        public string FullClassName
        {
            get
            {
                return ((string)(base[FullClassNamePropertyName]));
            }
            set
            {
                base[FullClassNamePropertyName] = value;
            }
        }
    }
}
