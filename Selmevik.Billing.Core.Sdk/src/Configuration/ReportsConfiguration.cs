namespace Selmevik.Billing.Core.Sdk.Configuration
{
	using System.CodeDom.Compiler;
	using System.Configuration;
	using System.ComponentModel;
	
	
	public class ReportsConfiguration : ConfigurationSection
	{
		
		#region Fields
		
		[GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
		internal const string ReportsConfigurationSectionName = "reportsConfiguration";
		
		[GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
		internal const string XmlnsPropertyName = "xmlns";
		
		[GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
		internal const string ConnectionStringPropertyName = "connectionString";
		#endregion
		
		#region Constructors
		
		[GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
		public ReportsConfiguration()
		{
		}
		#endregion
		
		#region Properties
		
		[GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
		public static ReportsConfiguration Instance
		{
			get
			{
				return ((ReportsConfiguration)(ConfigurationManager.GetSection(ReportsConfigurationSectionName)));
			}
		}

		/// <summary>
		/// Gets the Xmlns.
		/// </summary>
		[ConfigurationPropertyAttribute(XmlnsPropertyName, IsRequired = false, IsKey = false, IsDefaultCollection = false)]
		[GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
		public string Xmlns
		{
			get
			{
				return ((string)(this[ReportsConfiguration.XmlnsPropertyName]));
			}
		}
		#endregion

		#region Methods
		
		[GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
		public override bool IsReadOnly()
		{
			return false;
		}
		#endregion
		
		#region Properties
		
		/// <summary>
		/// Gets or sets the ConnectionString.
		/// </summary>
		[Description("The ConnectionString.")]
		[ConfigurationPropertyAttribute(ConnectionStringPropertyName, IsRequired = false, IsKey = false, IsDefaultCollection = false)]
		[GeneratedCodeAttribute("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
		public string ConnectionString
		{
			get
			{
				return ((string)(this[ReportsConfiguration.ConnectionStringPropertyName]));
			}
			set
			{
				this[ReportsConfiguration.ConnectionStringPropertyName] = value;
			}
		}
		#endregion
	}
}
