/*
 * Turns an eight-character date string into text in a chosen format, giving an empty string when
 * the input cannot be read.
 */
using System;
using System.Linq;

namespace Selmevik.Billing.Core.Sdk.Helpers
{
    // Used to convert from language independent format to the current culture
    public class RegionalSettingsHelper
    {
        /// <summary>
        /// Reads the year from characters 0 to 3, the month from 4 and 5 and the day from 6 and 7;
        /// input that is null, empty or not eight characters long, or that has non-digits or an
        /// impossible month or day, gives an empty string instead of an exception.
        /// </summary>
        public static string ConvertDeliveryDate(string yyyyMMdd, string format)
        {
            if (!string.IsNullOrEmpty(yyyyMMdd) && yyyyMMdd.Length == 8)
            {
                string returnValue;
                try
                {
                    returnValue = (new DateTime(Int32.Parse(yyyyMMdd.Substring(0, 4)), Int32.Parse(yyyyMMdd.Substring(4, 2)), Int32.Parse(yyyyMMdd.Substring(6, 2)))).ToString(format);
                }
                catch
                {
                    returnValue = string.Empty;
                }

                return returnValue;
            }
            return string.Empty;
        }
    }
}
