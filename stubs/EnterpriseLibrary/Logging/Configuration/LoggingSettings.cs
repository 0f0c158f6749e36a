// Stand-in for Enterprise Library's Microsoft.Practices.EnterpriseLibrary.Logging.Configuration.LoggingSettings:
// reads the listeners and category sources from the host's "loggingConfiguration" configuration section.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Microsoft.Practices.EnterpriseLibrary.Logging.Configuration
{
    /// <summary>
    /// Section handler for
    /// &lt;loggingConfiguration defaultCategory="General"&gt;
    /// &lt;listeners&gt;&lt;add name="..." type="a TraceListener type" initializeData="..." /&gt;&lt;/listeners&gt;
    /// &lt;categorySources&gt;&lt;add name="category"&gt;&lt;listeners&gt;&lt;add name="..." /&gt;...
    /// The section's value is the table of each category's listeners.
    /// </summary>
    public class LoggingSettings : IConfigurationSectionHandler
    {
        public const string SectionName = "loggingConfiguration";

        public object Create(object parent, object configContext, XmlNode section)
        {
            XElement root = XElement.Parse(section.OuterXml);
            var listeners = new Dictionary<string, TraceListener>();
            foreach (XElement listener in root.Elements("listeners").Elements("add"))
            {
                Type type = Type.GetType((string)listener.Attribute("type"), true);
                string initializeData = (string)listener.Attribute("initializeData");
                listeners.Add((string)listener.Attribute("name"), (TraceListener)(initializeData == null
                    ? Activator.CreateInstance(type)
                    : Activator.CreateInstance(type, initializeData)));
            }

            var settings = new LoggingSettingsData { DefaultCategory = (string)root.Attribute("defaultCategory") };
            foreach (XElement source in root.Elements("categorySources").Elements("add"))
            {
                settings.CategorySources.Add((string)source.Attribute("name"),
                    source.Elements("listeners").Elements("add").Select(l => listeners[(string)l.Attribute("name")]).ToList());
            }

            return settings;
        }
    }

    internal class LoggingSettingsData
    {
        public string DefaultCategory;
        public readonly Dictionary<string, IList<TraceListener>> CategorySources = new Dictionary<string, IList<TraceListener>>();
    }
}
