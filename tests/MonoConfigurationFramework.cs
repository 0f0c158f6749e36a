using System.Configuration;
using System.Reflection;
using System.Web.Configuration;
using Xunit.Abstractions;
using Xunit.Sdk;

[assembly: Xunit.TestFramework("Selmevik.Tests.MonoConfigurationFramework", "Selmevik.Tests")]

namespace Selmevik.Tests
{
    /// <summary>
    /// Under Mono, the first use of System.Web's configuration (an ASMX client proxy, an HTTP
    /// context) puts System.Web's configuration system in place of the process's; that one reads
    /// the entry assembly's .config, and the test host's application domain has no entry assembly,
    /// so the tests' App.config would no longer be read. This runs that first use before any test
    /// and puts the domain's own configuration system back.
    /// </summary>
    public class MonoConfigurationFramework : XunitTestFramework
    {
        public MonoConfigurationFramework(IMessageSink messageSink) : base(messageSink)
        {
            FieldInfo field = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic);
            if (field != null)
            {
                object own = field.GetValue(null);
                WebConfigurationManager.GetSection("system.web/webServices");
                field.SetValue(null, own);
            }
        }
    }
}
