/*
 * Encrypts and decrypts with a caller-supplied Rijndael instance, using that instance's own Key
 * and IV. Text goes in through a StreamWriter and comes out through a StreamReader, both UTF-8 by
 * default, and ciphertext travels as Base64 text or raw bytes. Each method clears the algorithm in
 * its finally block, even on failure; DataProtector builds a new algorithm and protector for every
 * operation.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace Selmevik.Common.Security
{
    public class AesDataProtector
    {
        public Rijndael AesAlgorithm { get; set; }
        
        public AesDataProtector(Rijndael aesAlgorithm)
        {
            this.AesAlgorithm = aesAlgorithm;
        }

        public string EncryptToString(string plainText)
        {
            MemoryStream ms = null;
            CryptoStream encStream = null;
            StreamWriter sw = null;

            try
            {
                // If Key or IV was never set, RijndaelManaged generates random values on first
                // read, and the caller must keep them to decrypt.
                ICryptoTransform aesEncryptor = AesAlgorithm.CreateEncryptor(AesAlgorithm.Key, AesAlgorithm.IV);
                ms = new MemoryStream();
                encStream = new CryptoStream(ms, aesEncryptor, CryptoStreamMode.Write);
                sw = new StreamWriter(encStream);
                sw.Write(plainText);
            }
            finally
            {                
                // Order matters: closing the writer flushes its buffer into the CryptoStream and
                // closes it, which writes the final padded block into ms before its bytes are
                // read.
                if (sw != null) 
                    sw.Close();
                if (encStream != null) 
                    encStream.Close();
                if (ms != null) 
                    ms.Close();
                // Clear releases the algorithm's resources and key material.
                if (AesAlgorithm != null) 
                    AesAlgorithm.Clear();
            }

            // MemoryStream.ToArray still returns the data after the stream has been closed.
            return Convert.ToBase64String(ms.ToArray());
        }

        /// <summary>
        /// Produces the same bytes as EncryptToString, returned without Base64 encoding.
        /// </summary>
        public byte[] EncryptToByte(string plainText)
        {
            MemoryStream ms = null;
            CryptoStream encStream = null;
            StreamWriter sw = null;

            try
            {
                ICryptoTransform aesEncryptor = AesAlgorithm.CreateEncryptor(AesAlgorithm.Key, AesAlgorithm.IV);
                ms = new MemoryStream();
                encStream = new CryptoStream(ms, aesEncryptor, CryptoStreamMode.Write);
                sw = new StreamWriter(encStream);
                sw.Write(plainText);
            }
            finally
            {
                if (sw != null)
                    sw.Close();
                if (encStream != null)
                    encStream.Close();
                if (ms != null)
                    ms.Close();
                if (AesAlgorithm != null)
                    AesAlgorithm.Clear();
            }

            return ms.ToArray();
        }

        public string DecryptToString(string cipherText)
        {
            string plainText;
            MemoryStream ms = null;
            CryptoStream encStream = null;
            StreamReader sr = null;

            try
            {
                ICryptoTransform aesDecryptor = AesAlgorithm.CreateDecryptor(AesAlgorithm.Key, AesAlgorithm.IV);
                // Input must be Base64; bad text throws FormatException, and a wrong key or IV
                // usually shows up as a CryptographicException while reading.
                ms = new MemoryStream(Convert.FromBase64String(cipherText));
                encStream = new CryptoStream(ms, aesDecryptor, CryptoStreamMode.Read);
                sr = new StreamReader(encStream);
                plainText = sr.ReadToEnd();
            }
            finally
            {
                if (sr != null) 
                    sr.Close();
                if (encStream != null) 
                    encStream.Close();
                if (ms != null) 
                    ms.Close();
                if (AesAlgorithm != null) 
                    AesAlgorithm.Clear();
            }

            return plainText;
        }

        /// <summary>
        /// Returns the decrypted bytes without text decoding; the input is still a Base64 string.
        /// </summary>
        public byte[] DecryptToByte(string cipherText)
        {
            MemoryStream ms = null;
            CryptoStream encStream = null;
            byte[] retVal = null;

            try
            {
                ICryptoTransform aesDecryptor = AesAlgorithm.CreateDecryptor(AesAlgorithm.Key, AesAlgorithm.IV);
                ms = new MemoryStream(Convert.FromBase64String(cipherText));
                encStream = new CryptoStream(ms, aesDecryptor, CryptoStreamMode.Read);
                using (MemoryStream output = new MemoryStream())
                {
                    encStream.CopyTo(output);
                    retVal = output.ToArray();
                }
            }
            finally
            {             
                if (encStream != null) 
                    encStream.Close();
                if (ms != null) 
                    ms.Close();
                if (AesAlgorithm != null) 
                    AesAlgorithm.Clear();
            }

            return retVal;
        }
    }
}
