// Stand-in for SimpleDnsPlus.IDNLib (Simple DNS Plus' IDN library), which is not served.
// Written from the Sdk's callers (DomainHelper, GlobalSearchHelper): only Encode and Decode,
// handing the work on to System.Globalization.IdnMapping (Punycode, RFC 3490).
using System.Globalization;

namespace SimpleDnsPlus
{
    public static class IDNLib
    {
        private static readonly IdnMapping Mapping = new IdnMapping();

        /// <summary>Unicode domain name to its ASCII ("xn--") form.</summary>
        public static string Encode(string domainName)
        {
            return Mapping.GetAscii(domainName);
        }

        /// <summary>ASCII ("xn--") domain name to its Unicode form.</summary>
        public static string Decode(string domainName)
        {
            return Mapping.GetUnicode(domainName);
        }
    }
}
