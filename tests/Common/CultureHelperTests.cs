/*
 * Checks that CultureHelper picks the first language the browser sends and falls back to sv-SE for
 * a null or empty list, and that CreateCulture turns the neutral "sv" into sv-SE with an empty
 * currency symbol.
 */
using System.Globalization;
using Selmevik.Common;
using Xunit;

namespace Selmevik.Tests.Common
{
    public class CultureHelperTests
    {
        [Fact]
        public void CultureIsTheBrowsersFirstLanguageElseSwedish()
        {
            Assert.Equal("en-GB", CultureHelper.GetCultureInfo(new[] { "en-GB", "sv-SE" }).Name);
            Assert.Equal("sv-SE", CultureHelper.GetCultureInfo(null).Name);
            Assert.Equal("sv-SE", CultureHelper.GetCultureInfo(new string[0]).Name);
        }

        [Fact]
        public void CreatedCultureIsSpecificAndPrintsAmountsWithoutCurrencySymbol()
        {
            CultureInfo culture = CultureHelper.CreateCulture("sv");

            Assert.Equal("sv-SE", culture.Name);
            Assert.Equal(string.Empty, culture.NumberFormat.CurrencySymbol);
        }
    }
}
