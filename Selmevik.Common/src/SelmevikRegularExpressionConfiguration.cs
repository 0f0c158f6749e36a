using System.Configuration;

namespace Selmevik.Common
{
    /// <summary>
    /// Maps the "selmevikRegularExpressionConfiguration" section: a regularExpressionList of named
    /// patterns, each an add element with a name and a child pattern element.
    /// </summary>
    public class SelmevikRegularExpressionConfiguration : ConfigurationSection
    {
        internal const string SectionName = "selmevikRegularExpressionConfiguration";
        internal const string RegularExpressionListPropertyName = "regularExpressionList";

        /// <summary>
        /// Null when the section is not registered.
        /// </summary>
        public static SelmevikRegularExpressionConfiguration Instance
        {
            get
            {
                return (SelmevikRegularExpressionConfiguration)ConfigurationManager.GetSection(SectionName);
            }
        }

        [ConfigurationProperty(RegularExpressionListPropertyName, IsRequired = false)]
        public RegularExpressionList RegularExpressionList
        {
            get { return (RegularExpressionList)base[RegularExpressionListPropertyName]; }
        }
    }

    /// <summary>
    /// The named patterns, keyed by name.
    /// </summary>
    [ConfigurationCollection(typeof(RegularExpressionEntry))]
    public class RegularExpressionList : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new RegularExpressionEntry();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((RegularExpressionEntry)element).Name;
        }
    }
}
