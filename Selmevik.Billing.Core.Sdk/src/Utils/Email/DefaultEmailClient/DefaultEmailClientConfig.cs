using System.ComponentModel;
using System.Configuration;

namespace Selmevik.Billing.Core.Sdk.Utils.Email.DefaultEmailClient
{
    /// <summary>Configuration settings for DefaultEmailClient.</summary>
	[System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
    public class DefaultEmailClientConfig : ConfigurationSection
    {
		[System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
		internal const string DefaultEmailClientConfigSectionName = "defaultEmailClientConfig";

		[System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
		internal const string XmlnsPropertyName = "xmlns";

		[System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
		internal const string HostPropertyName = "host";

		[System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
		internal const string PortPropertyName = "port";

		[System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
		internal const string UsernamePropertyName = "username";

		[System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
		internal const string PasswordPropertyName = "password";

		[System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
		internal const string DomainPropertyName = "domain";

		[System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
		internal const string SslPropertyName = "ssl";

        /// <summary>Gets a reference to the defaultEmailClientConfig section.</summary>
		[System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
		public static DefaultEmailClientConfig Instance
		{
			get
			{
				return ((DefaultEmailClientConfig)(ConfigurationManager.GetSection(DefaultEmailClientConfigSectionName)));
			}
		}
		
		/// <summary>Gets the xmlns.</summary>
		[ConfigurationProperty(XmlnsPropertyName, IsRequired = false, IsKey = false, IsDefaultCollection = false)]
		[System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
		public string Xmlns
		{
			get
			{
				return ((string)(this[XmlnsPropertyName]));
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
		public override bool IsReadOnly()
		{
			return false;
		}

		/// <summary>Gets or sets the Host.</summary>
		[ConfigurationProperty(HostPropertyName, IsRequired = true, IsKey = false, IsDefaultCollection = false, DefaultValue = "localhost")]
		[Description("The Host.")]
		[System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
		public string Host
		{
			get
			{
				return ((string)(this[HostPropertyName]));
			}
			set
			{
				this[HostPropertyName] = value;
			}
		}
		[Description("The Port.")]
		[ConfigurationProperty(PortPropertyName, IsRequired = false, IsKey = false, IsDefaultCollection = false, DefaultValue = 25)]
		[System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
		public int Port
		{
			get
			{
				return ((int)(this[PortPropertyName]));
			}
			set
			{
				this[PortPropertyName] = value;
			}
		}

		/// <summary>Gets or sets the Username.</summary>
		[ConfigurationProperty(UsernamePropertyName, IsRequired = false, IsKey = false, IsDefaultCollection = false)]
		[Description("The Username.")]
		[System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
		public string Username
		{
			get
			{
				return ((string)(this[UsernamePropertyName]));
			}
			set
			{
				this[UsernamePropertyName] = value;
			}
		}
		
		/// <summary>Gets or sets the Password.</summary>
		[ConfigurationProperty(PasswordPropertyName, IsRequired = false, IsKey = false, IsDefaultCollection = false)]
		[Description("The Password.")]
		[System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
		public string Password
		{
			get
			{
				return ((string)(this[PasswordPropertyName]));
			}
			set
			{
				this[PasswordPropertyName] = value;
			}
		}
		
		/// <summary>Gets or sets the Domain.</summary>
		[ConfigurationProperty(DomainPropertyName, IsRequired = false, IsKey = false, IsDefaultCollection = false)]
		[Description("The Domain.")]
		[System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
		public string Domain
		{
			get
			{
				return ((string)(this[DomainPropertyName]));
			}
			set
			{
				this[DomainPropertyName] = value;
			}
		}
		
		/// <summary>Gets or sets the Ssl.</summary>
		[ConfigurationProperty(SslPropertyName, IsRequired = false, IsKey = false, IsDefaultCollection = false, DefaultValue = false)]
		[Description("The Ssl.")]
		[System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.0.0")]
		public bool Ssl
		{
			get
			{
				return ((bool)(this[SslPropertyName]));
			}
			set
			{
				this[SslPropertyName] = value;
			}
		}

    }
}
