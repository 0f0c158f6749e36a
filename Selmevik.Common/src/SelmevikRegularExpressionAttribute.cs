using System;
using System.ComponentModel.DataAnnotations;
using System.Text.RegularExpressions;
using xVal.RuleProviders;
using xVal.Rules;

namespace Selmevik.Common
{
    /// <summary>
    /// The pattern is looked up by name once, when the attribute is constructed. The same pattern
    /// goes to xVal as a client-side "SelmevikRegularExpression" rule.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class SelmevikRegularExpressionAttribute : ValidationAttribute, ICustomRule
    {
        private string pattern;

        public SelmevikRegularExpressionAttribute(string patternName)
        {
            pattern = RegularExpression.GetRegularExpression(patternName);
        }

        /// <summary>
        /// Any non-null value that is not a string is invalid. IsMatch succeeds on a match anywhere in
        /// the string unless the named pattern carries its own anchors.
        /// </summary>
        public override bool IsValid(object value)
        {
            if (value != null && !(value is string))
                return false;

            // Delegating to the RequiredAttribute is ASP.NET MVC behavior
            if (value == null || string.IsNullOrEmpty((string)value))
                return true;

            Regex regex = new Regex(pattern);
            return regex.IsMatch((string)value);
        }

        public CustomRule ToCustomRule()
        {
            return new CustomRule("SelmevikRegularExpression", new { pattern = pattern, errormsg = ErrorMessageString}, ErrorMessageString);
        }
    }
}
