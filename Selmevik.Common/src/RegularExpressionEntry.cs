/*
 * Configuration element for one named pattern: Name is the required key attribute, and the pattern
 * text is read by hand from a child element the configuration system does not recognize.
 */
using System.Xml;

namespace Selmevik.Common
{
    public class RegularExpressionEntry : System.Configuration.ConfigurationElement
    {
        protected Pattern patternValue;

        internal const string NamePropertyName = "name";

        /// <summary>
        /// Reads forward to the closing pattern element and keeps the last text or CDATA node, e.g.
        /// &lt;pattern&gt;&lt;![CDATA[^\d+$]]&gt;&lt;/pattern&gt; gives "^\d+$"; with no text node
        /// PatternValue stays null. Any unrecognized child is read this way, and true is returned
        /// even at end of input, so no unrecognized-element error is raised.
        /// </summary>
        protected bool HandleUnrecognizedElement(string elementName, XmlReader reader)
        {
            while (reader.Read())
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.CDATA:
                        patternValue = new Pattern(reader.Value);
                        break;
                    case XmlNodeType.Text:
                        patternValue = new Pattern(reader.Value);
                        break;
                    case XmlNodeType.EndElement:
                        {
                            if (reader.LocalName == "pattern")
                            {
                                return true;
                            }
                            break;
                        }
                }
            }
            return true;
        }


        [System.Configuration.ConfigurationProperty("name", IsRequired = true, IsKey = true,
           IsDefaultCollection = false)]
        public string Name
        {
            get
            {
                return (string)base[NamePropertyName];
            }
        }

        public Pattern PatternValue
        {
            get { return patternValue; }
        }

        protected override bool OnDeserializeUnrecognizedElement(string elementName,
                                                               XmlReader reader)
        {
            return HandleUnrecognizedElement(elementName, reader);
        }
    }
}
