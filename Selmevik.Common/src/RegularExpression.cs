/*
 * Resolves a named regular expression pattern, first from the
 * SelmevikRegularExpressionConfiguration entries matched by exact, case-sensitive name, then from
 * built-in patterns matched ignoring case. Any failure on the configuration path, such as a
 * missing section, an unknown name or an entry with no pattern, sends control to the built-in
 * list, and only a name unknown there too reaches the caller as ArgumentException. The helper
 * methods pass fixed names whose lowercase form matches a built-in case.
 */
using System;
using System.Linq;

namespace Selmevik.Common
{
    public static class RegularExpression
    {
        public static string GetRegularExpression(string regularExpressionName)
        {
            try
            {
                // The list is rebuilt on every call; Cast throws if the collection holds anything
                // other than RegularExpressionEntry, which also falls through to the built-ins.
                var regularExpressions = SelmevikRegularExpressionConfiguration.Instance.RegularExpressionList.Cast<RegularExpressionEntry>().ToList();
                var regularExpressionEntry = regularExpressions.FirstOrDefault(re => re.Name == regularExpressionName);

                if (regularExpressionEntry == null)
                {
                    // Caught just below, so this only sends the lookup on to the built-in
                    // patterns.
                    throw new ArgumentException(string.Format("There is no regular expression for: {0}", regularExpressionName));
                }                

                // An entry whose pattern element had no text has a null PatternValue; the
                // resulting exception also lands in the built-in lookup.
                return regularExpressionEntry.PatternValue.Value;
            }
            catch 
            {
                string regularExpression = string.Empty;
                // Matching ignores case, e.g. "ZipCode" and "ZIPCODE" both pick the five-digit
                // pattern; a null name throws NullReferenceException here.
                switch (regularExpressionName.ToLower())
                {
                    case "email":
                        regularExpression = "^[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?$";
                        break;
                    case "zipcode":
                        regularExpression = @"^\d{5}$";
                        break;
                    case "vatcode":
                        regularExpression = @"^\d{6}-\d{4}$";
                        break;
                    case "integer":
                        // Also matches the empty string, since \d* allows zero digits.
                        regularExpression = @"^\d*$";
                        break;
                    case "domainname":
                        regularExpression = @"(xn--)?([a-zA-Z0-9]+\.[a-zA-Z0-9\-]+|[a-zA-Z0-9\-]+)\.[a-zA-Z\.]{2,6}(/[a-zA-Z0-9\.\?=/#%&\+-]+|/|)";
                        break;
					// No helper method asks for this name; callers pass it directly.
					case "unicodedomainname":
                        regularExpression = @"(xn--)?([\w0-9]+\.[\w0-9\-]+|[\w0-9\-]+)\.[\w\.]{2,6}(/[\w0-9\.\?=/#%&\+-]+|/|)";
                        break;
                    case "emailusername":
                        regularExpression = @"^[a-zA-Z0-9_\-\.]+$";
                        break;
                    case "databasename":
                        regularExpression = @"^[a-z0-9][a-z0-9-]*$";
                        break;
                    case "password":
                        // Checks length only: any 8 to 20 characters other than a newline.
                        regularExpression = @"^.{8,20}$";
                        break;
                    case "ftpusername":
                        regularExpression = @"^[a-z0-9_]+$";
                        break;
                    default:
                        // Same message as the configuration miss, but this exception does reach
                        // the caller.
                        throw new ArgumentException(string.Format("There is no regular expression for: {0}", regularExpressionName));
                }
                return regularExpression;
            }
        }

        public static string GetRegularExpressionForEmail()
        {
            return GetRegularExpression("Email");
        }

        public static string GetRegularExpressionForZipCode()
        {
            return GetRegularExpression("ZipCode");
        }

        public static string GetRegularExpressionForVATCode()
        {
            return GetRegularExpression("VATCode");
        }

        public static string GetRegularExpressionForInteger()
        {
            return GetRegularExpression("Integer");
        }

        public static string GetRegularExpressionForDomainName()
        {
            return GetRegularExpression("DomainName");
        }

        public static string GetRegularExpressionForEmailUsername()
        {
            return GetRegularExpression("EmailUsername");
        }

        public static string GetRegularExpressionForDatabaseName()
        {
            return GetRegularExpression("DatabaseName");
        }

        public static string GetRegularExpressionForPassword()
        {
            return GetRegularExpression("Password");
        }

        public static string GetRegularExpressionForFtpUsername()
        {
            return GetRegularExpression("FtpUsername");
        }

    }
}
