// Stand-in for Enterprise Library's Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.Configuration.ExceptionHandlingSettings:
// reads the exception policies from the host's "exceptionHandling" configuration section.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.Configuration
{
    /// <summary>
    /// Section handler for
    /// &lt;exceptionHandling&gt;&lt;exceptionPolicies&gt;&lt;add name="policy"&gt;&lt;exceptionTypes&gt;
    /// &lt;add type="System.Exception, mscorlib" postHandlingAction="None|NotifyRethrow|ThrowNewException"&gt;
    /// &lt;exceptionHandlers&gt;&lt;add name="..." type="handler type" /&gt;... 
    /// The section's value is the table of policies by name.
    /// </summary>
    public class ExceptionHandlingSettings : IConfigurationSectionHandler
    {
        public const string SectionName = "exceptionHandling";

        public object Create(object parent, object configContext, XmlNode section)
        {
            var policies = new Dictionary<string, ExceptionPolicyData>();
            XElement root = XElement.Parse(section.OuterXml);
            foreach (XElement policy in root.Elements("exceptionPolicies").Elements("add"))
            {
                var data = new ExceptionPolicyData();
                foreach (XElement entry in policy.Elements("exceptionTypes").Elements("add"))
                {
                    var typeData = new ExceptionTypeData
                    {
                        PostHandlingAction = (PostHandlingAction)Enum.Parse(typeof(PostHandlingAction), (string)entry.Attribute("postHandlingAction") ?? "NotifyRethrow", true),
                        Handlers = entry.Elements("exceptionHandlers").Elements("add").Select(e => new CustomHandlerData(e)).ToList()
                    };
                    data.ExceptionTypes.Add(Type.GetType((string)entry.Attribute("type"), true), typeData);
                }

                policies.Add((string)policy.Attribute("name"), data);
            }

            return policies;
        }
    }

    /// <summary>
    /// What the caller of ExceptionPolicy.HandleException is told to do after the handlers ran.
    /// </summary>
    internal enum PostHandlingAction
    {
        None,
        NotifyRethrow,
        ThrowNewException
    }

    internal class ExceptionTypeData
    {
        public PostHandlingAction PostHandlingAction;
        public IList<CustomHandlerData> Handlers;
    }

    internal class ExceptionPolicyData
    {
        public readonly Dictionary<Type, ExceptionTypeData> ExceptionTypes = new Dictionary<Type, ExceptionTypeData>();
    }
}
