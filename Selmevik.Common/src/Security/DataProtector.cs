/*
 * Hybrid encryption around an RSA certificate. Each encryption makes a fresh random Rijndael key
 * and IV, encrypts both with RsaDataProtector and places them before the Rijndael ciphertext, and
 * decryption splits that layout apart again. Thumbprint must be set and Init called before any
 * other method. The string and byte methods use different layouts: strings hold Base64 fields with
 * the key and IV encrypted as Base64 text, bytes hold the raw RSA blocks of the raw key and IV.
 */
using System;
using System.Security.Cryptography;

namespace Selmevik.Common.Security
{
    public class DataProtector
    {
        private RsaDataProtector rsaDataProtector;

        public string Thumbprint { get; set; }

        /// <summary>
        /// Initialize asymetrical encryption. Searching certificate, etc...
        /// </summary>
        public void Init()
        {
            // Selects the certificate by Thumbprint; rsaDataProtector stays null until this runs.
            rsaDataProtector = new RsaDataProtector(Thumbprint);
            rsaDataProtector.Init();
        }

        /// <summary>
        /// Generates pseudorandom keys (AES alg) and encrypts in the RSA.
        /// </summary>
        /// <param name="plainText"></param>
        /// <returns></returns>
        public string Encrypt(string plainText)
        {
            RijndaelManaged randomAlgKeys = new RijndaelManaged();	// Default (AES 256)
            AesDataProtector aesAlg = new AesDataProtector(randomAlgKeys);
            // Each call uses new key material, so encrypting the same text twice gives different
            // output.
            string encKey = rsaDataProtector.EncryptToString(Convert.ToBase64String(randomAlgKeys.Key));
            string encIV = rsaDataProtector.EncryptToString(Convert.ToBase64String(randomAlgKeys.IV));
            string encText = aesAlg.EncryptToString(plainText);

            // Fields are joined with no separators: encrypted key, encrypted IV, then Rijndael
            // Base64 text; Decrypt finds the borders from the key size.
            return encKey + encIV + encText;
        }

        public string Decrypt(string cipherText)
        {
            int encKeyLength, encIVLength;
            // Field widths are the Base64 length of one RSA block: a 2048-bit key gives 256 bytes,
            // which Base64 encodes as 344 characters; other key sizes throw.
            switch (rsaDataProtector.cert.PrivateKey.KeySize)
            {
                case 1024:
                    encKeyLength = 172;
                    encIVLength = 172;
                    break;
                case 2048:
                    encKeyLength = 344;
                    encIVLength = 344;
                    break;
                case 4096:
                    encKeyLength = 684;
                    encIVLength = 684;
                    break;
                default:
                    throw new ArgumentException("Unsupported keysize of certificate");
            }

            int totalKeyLength = encKeyLength + encIVLength;

            // With a 2048-bit key, characters 0 to 343 are the key, 344 to 687 the IV, and
            // everything from 688 on is the Rijndael ciphertext.
            string encKey = cipherText.Substring(0, encKeyLength);          // Get encripted AES Key
            string encIV = cipherText.Substring(encKeyLength, totalKeyLength - encKeyLength);       // Get encripted IV

            // Decripted keys and prepare AES
            RijndaelManaged randomAlgKeys = new RijndaelManaged
            {
                Key = rsaDataProtector.DecryptToByte(encKey),
                IV = rsaDataProtector.DecryptToByte(encIV)
            };

            AesDataProtector aesAlg = new AesDataProtector(randomAlgKeys);

            // Finish and return the value
            return aesAlg.DecryptToString(cipherText.Substring(totalKeyLength, cipherText.Length - totalKeyLength));
        }

        public byte[] EncryptToByte(string plainText)
        {
            RijndaelManaged randomAlgKeys = new RijndaelManaged();	// Default (AES 256)
            AesDataProtector aesAlg = new AesDataProtector(randomAlgKeys);

            byte[] encKeyByte = rsaDataProtector.EncryptToByte(randomAlgKeys.Key);
            byte[] encIVByte = rsaDataProtector.EncryptToByte(randomAlgKeys.IV);
            byte[] encText = aesAlg.EncryptToByte(plainText);
            // Raw layout of key block, IV block and Rijndael bytes; DecryptToByte splits it by the
            // key size in bytes.
            byte[] finalByteArray = new byte[encKeyByte.Length + encIVByte.Length + encText.Length];

            Buffer.BlockCopy(encKeyByte, 0, finalByteArray, 0, encKeyByte.Length);
            Buffer.BlockCopy(encIVByte, 0, finalByteArray, encKeyByte.Length, encIVByte.Length);
            Buffer.BlockCopy(encText, 0, finalByteArray, encKeyByte.Length + encIVByte.Length, encText.Length);

            return finalByteArray;
        }

        /// <summary>
        /// Takes the byte layout made by EncryptToByte and returns the plain text as a string.
        /// </summary>
        public string DecryptToByte(byte[] cipherByte)
        {
            // Each RSA block is as long as the certificate's key size in bytes.
            byte[] encKey = new byte[rsaDataProtector.cert.PrivateKey.KeySize / 8];
            byte[] encIV = new byte[rsaDataProtector.cert.PrivateKey.KeySize / 8];
            // With a 2048-bit key the first 512 bytes are the two RSA blocks; shorter input gives
            // a negative array length and throws OverflowException.
            byte[] encText = new byte[cipherByte.Length - encKey.Length - encIV.Length];

            Buffer.BlockCopy(cipherByte, 0, encKey, 0, encKey.Length);
            Buffer.BlockCopy(cipherByte, encKey.Length, encIV, 0, encIV.Length);
            Buffer.BlockCopy(cipherByte, encKey.Length + encIV.Length, encText, 0, encText.Length);
            RijndaelManaged randomAlgKeys = new RijndaelManaged 
            {
                Key = rsaDataProtector.DecryptToByte(encKey),
                IV = rsaDataProtector.DecryptToByte(encIV)
            };
            AesDataProtector aesAlg = new AesDataProtector(randomAlgKeys);
            // Encoded back to Base64 because AesDataProtector.DecryptToString accepts only Base64
            // text.
            return aesAlg.DecryptToString(Convert.ToBase64String(encText));
        }
    }
}
