/*
 * Looks up exactly one valid certificate in a Windows certificate store by find type and value,
 * returning a copy and releasing the store's own certificate objects.
 */
using System;
using System.Security.Cryptography.X509Certificates;

namespace Selmevik.Common.Security
{
    /// <summary>
    /// Certificate utility class
    /// </summary> 
    public class CertificateUtility
    {
        public static X509Certificate2 GetCertificate(string name, string location, string subjectName, string findType)
        {
            // Store name and location parse ignoring case, but the find type parse is
            // case-sensitive, e.g. "FindByThumbprint" works while "findbythumbprint" throws
            // ArgumentException.
            StoreName sn = (StoreName)Enum.Parse(typeof(StoreName), name, true);
            StoreLocation sl = (StoreLocation)Enum.Parse(typeof(StoreLocation), location, true);
            X509FindType ft = (X509FindType)Enum.Parse(typeof(X509FindType), findType);
            return GetCertificate(sn, sl, subjectName, ft);
        }

        public static X509Certificate2 GetCertificate(StoreName name, StoreLocation location, string subjectName, X509FindType findType)
        {
            X509Store store = new X509Store(name, location);
            X509Certificate2Collection certcol = null;
            store.Open(OpenFlags.ReadOnly);
            try
            {
                X509Certificate2 result = null;
                certcol = store.Certificates;
                // validOnly is true, so expired or untrusted certificates are skipped; subjectName
                // is the search value for whatever findType is given, e.g. a thumbprint with
                // FindByThumbprint.
                X509Certificate2Collection cer = certcol.Find(findType, subjectName, true);

                // Zero matches and several matches both throw ApplicationException, so the search
                // value must pick out one certificate.
                if (cer.Count == 0)
                {
                    throw new ApplicationException(string.Format("No certificate was found for search criteria: {0}", subjectName));
                }

                if (cer.Count > 1)
                {
                    throw new ApplicationException(string.Format("There is more than one certificate found for search criteria: {0}", subjectName));
                }

                // Copied before the finally block resets every certificate of the store
                // collection, so the returned object stays usable.
                result = new X509Certificate2(cer[0]);
                if (result == null)
                {
                    throw new ApplicationException(string.Format("No certificate was found for subject Name {0}", subjectName));
                }
                return result;
            }
            finally
            {
                if (certcol != null)
                {
                    // Release resources
                    for (int i = 0; i < certcol.Count; i++)
                    {
                        X509Certificate2 cert = certcol[i];
                        cert.Reset();
                    }
                }
                store.Close();
            }
        }
    }
}
