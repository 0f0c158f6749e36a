/*
 * Configuration element holding one regular expression text in Value.
 */
using System.Configuration;

namespace Selmevik.Common
{
    public class Pattern : ConfigurationElement
    {
        public string Value { get; set; }

        public Pattern(string pattern)
        {
            Value = pattern;
        }
    }
}
