/*
 * Tests how RegularExpression resolves a named pattern from configuration or from its built-in
 * list, and how SelmevikRegularExpressionAttribute validates with that pattern and passes it to
 * xVal as a CustomRule.
 */
using System;
using Selmevik.Common;
using xVal.Rules;
using Xunit;

namespace Selmevik.Tests.Common
{
    public class RegularExpressionTests
    {
        /// <summary>
        /// Must equal the PhoneNumber entry in the test configuration: +46, then one to three
        /// digits, then five to eight, so "+46-8-1234567" matches and "08-1234567" does not.
        /// </summary>
        private const string PhonePattern = @"^\+46-\d{1,3}-\d{5,8}$";

        [Fact]
        public void PatternComesFromConfigurationElseFromTheBuiltInOnes()
        {
            Assert.Equal(PhonePattern, RegularExpression.GetRegularExpression("PhoneNumber"));
            Assert.Equal(@"^\d{5}$", RegularExpression.GetRegularExpressionForZipCode());
            // A configured name must match with its case; the built-in list has no phone numbers.
            Assert.Throws<ArgumentException>(() => RegularExpression.GetRegularExpression("phonenumber"));
        }

        [Fact]
        public void AttributeValidatesWithTheNamedPatternAndHandsItToTheClient()
        {
            var attribute = new SelmevikRegularExpressionAttribute("PhoneNumber") { ErrorMessage = "Not a phone number" };

            Assert.True(attribute.IsValid("+46-8-1234567"));
            Assert.False(attribute.IsValid("08-1234567"));
            // An empty string is accepted, while a non-string value such as an int is expected to
            // fail.
            Assert.True(attribute.IsValid(string.Empty));
            Assert.False(attribute.IsValid(461234567));

            CustomRule rule = attribute.ToCustomRule();
            Assert.Equal("SelmevikRegularExpression", rule.JsFunctionName);
            Assert.Equal("Not a phone number", rule.ErrorMessage);
            // Parameters is read by reflection: the pattern travels to the client in a property
            // named pattern.
            Assert.Equal(PhonePattern, rule.Parameters.GetType().GetProperty("pattern").GetValue(rule.Parameters, null));
        }
    }
}
