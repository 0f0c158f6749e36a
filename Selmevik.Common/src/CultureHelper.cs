/*
 * Builds CultureInfo objects for formatting: one from a browser language list with sv-SE as the
 * default, and a specific culture whose currency symbol is blanked so the "C" format prints bare
 * amounts.
 */
using System;
using System.Globalization;
using System.Web;

namespace Selmevik.Common
{
    public class CultureHelper
    {
        public const string CURRENCY_FORMAT = "C";
        public const string NUMBER_FORMAT = "N";

        public static CultureInfo GetCultureInfo(string[] userLanguages)
        {
            // Null or empty input goes straight to the default culture.
            if (userLanguages == null || userLanguages.Length == 0)
            {
                return new CultureInfo("sv-SE");
            }
            try
            {
                // Only the first entry counts and its quality part is cut off, e.g. "en-US;q=0.8"
                // becomes "en-US"; an unknown name throws an ArgumentException subtype, caught
                // below.
                return new System.Globalization.CultureInfo(userLanguages[0].Split(';')[0].Trim());
            }
            catch (ArgumentException)
            {
                return new CultureInfo("sv-SE");
            }
        }

        public static CultureInfo CreateCulture(String language)
        {
            // A neutral name is mapped to a specific culture, e.g. "en" to "en-US".
            CultureInfo theCultureInfo = CultureInfo.CreateSpecificCulture(language);
            
            // Sets the currency symbol to string.Empty
            theCultureInfo.NumberFormat.CurrencySymbol = string.Empty;
            return theCultureInfo;
        }
        
    }
}
