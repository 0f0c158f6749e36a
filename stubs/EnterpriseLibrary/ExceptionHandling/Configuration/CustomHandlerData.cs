// Stand-in for Enterprise Library's Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.Configuration.CustomHandlerData:
// the configuration of a handler that is built from its type and the remaining attributes of its element.
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Xml.Linq;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;

namespace Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.Configuration
{
    /// <summary>
    /// One &lt;exceptionHandlers&gt;/&lt;add name="..." type="..." .../&gt; element. The handler type
    /// must carry [ConfigurationElementType(typeof(CustomHandlerData))] and a constructor taking a
    /// NameValueCollection, which receives the element's other attributes.
    /// </summary>
    public class CustomHandlerData
    {
        private readonly Type type;
        private readonly NameValueCollection attributes = new NameValueCollection();

        internal CustomHandlerData(XElement element)
        {
            string typeName = (string)element.Attribute("type");
            type = Type.GetType(typeName, true);
            var marker = (ConfigurationElementTypeAttribute)Attribute.GetCustomAttribute(type, typeof(ConfigurationElementTypeAttribute));
            if (marker == null || marker.ConfigurationType != typeof(CustomHandlerData))
            {
                throw new ConfigurationErrorsException(string.Format("The exception handler '{0}' is not configured through CustomHandlerData.", typeName));
            }

            foreach (XAttribute attribute in element.Attributes())
            {
                if (attribute.Name != "name" && attribute.Name != "type")
                {
                    attributes.Add(attribute.Name.LocalName, attribute.Value);
                }
            }
        }

        internal IExceptionHandler CreateHandler()
        {
            return (IExceptionHandler)Activator.CreateInstance(type, attributes);
        }
    }
}
