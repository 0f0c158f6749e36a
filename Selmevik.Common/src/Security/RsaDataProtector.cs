/*
 * Encrypts and decrypts data with OAEP padding, using the RSA key pair of a certificate found by
 * thumbprint in the local machine's personal store. The certificate is looked up on first use and
 * cached in cert, and Init forces that lookup early and throws if nothing matches. The string
 * overloads take and return Base64, so EncryptToString on Base64 plaintext followed by
 * DecryptToString gives back Base64 of the original bytes.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace Selmevik.Common.Security
{
    public class RsaDataProtector
    {
        public X509Certificate2 cert;

        public string Thumbprint { get; set; }

        public RsaDataProtector(string thumbprint)
        {
            Thumbprint = thumbprint;
        }
        
        public void Init()
        {
            cert = GetCertificate();
            if (cert == null)
                throw new InvalidOperationException("Cannot find certificate with thumbprint: " + Thumbprint);
        }
        #region rsa DataProtector
        public string EncryptToString(string plainText) 
        {
            // Encryption needs only the public key; the decrypt methods below need the
            // certificate's private key, so the store entry must include it.
            RSACryptoServiceProvider rsa = (RSACryptoServiceProvider)GetCertificate().PublicKey.Key;
            return Convert.ToBase64String(rsa.Encrypt(Convert.FromBase64String(plainText), true));
        }
        public byte[] EncryptToByte(string plainText) 
        {
            RSACryptoServiceProvider rsa = (RSACryptoServiceProvider)GetCertificate().PublicKey.Key;
            return rsa.Encrypt(Convert.FromBase64String(plainText), true);
        }
        public byte[] EncryptToByte(byte[] plainByte)
        {
            RSACryptoServiceProvider rsa = (RSACryptoServiceProvider)GetCertificate().PublicKey.Key;
            return rsa.Encrypt(plainByte, true);
        }
        public string DecryptToString(string cipherText)
        {
            RSACryptoServiceProvider rsa = (RSACryptoServiceProvider)GetCertificate().PrivateKey;
            // Returns the plaintext as Base64 rather than as decoded text, mirroring the Base64
            // input that EncryptToString takes.
            return Convert.ToBase64String(rsa.Decrypt(Convert.FromBase64String(cipherText), true));
        }
        public byte[] DecryptToByte(string cipherText)
        {
            RSACryptoServiceProvider rsa = (RSACryptoServiceProvider)GetCertificate().PrivateKey;
            return rsa.Decrypt(Convert.FromBase64String(cipherText), true);
        }
        public byte[] DecryptToByte(byte[] cipherByte)
        {
            RSACryptoServiceProvider rsa = (RSACryptoServiceProvider)GetCertificate().PrivateKey;
            return rsa.Decrypt(cipherByte, true);
        }

        private X509Certificate2 GetCertificate()
        {
            // Thumbprints are compared case-insensitively. If several certificates match, the last
            // one enumerated is kept, and if none matches, cert stays null so the next call
            // searches again.
            if (cert == null)
            {
                X509Store store = new X509Store(StoreLocation.LocalMachine);
                store.Open(OpenFlags.ReadOnly);

                foreach (X509Certificate2 certificate in store.Certificates)
                {
                    if (Thumbprint.ToLower() == certificate.Thumbprint.ToLower())
                    {
                        cert = certificate;
                    }                    
                }                
            }
            return cert;
        }
        #endregion rsa DataProtector
    }
}
