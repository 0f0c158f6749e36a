/*
 * Tests certificate-based encryption and certificate lookup against a real certificate that
 * CertificateFixture installs into Mono's machine stores. The fixture runs openssl to make a
 * self-signed key and certificate and packs them as PKCS#12. It installs them with certmgr and
 * X509Store and puts the PEM into Mono's trust folder under its subject hash. xUnit builds one
 * fixture for the whole test class and disposes it after the last test, so every test sees the
 * same certificate. Dispose removes both store copies, the trust file, the key pair files holding
 * this key and the temporary folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Selmevik.Common.Security;
using Xunit;

namespace Selmevik.Tests.Common
{
    /// <summary>
    /// Makes a self-signed certificate with openssl and puts it, with its private key, in Mono's
    /// LocalMachine store ("My" for CertificateUtility's StoreName.My, "MY" for
    /// RsaDataProtector's default store: Mono's store folders are case-sensitive), trusted as a
    /// root so that searches for valid certificates find it. All of it is removed afterwards.
    /// </summary>
    public sealed class CertificateFixture : IDisposable
    {
        /// <summary>
        /// Root of Mono's machine-wide certificate data; the constructor writes to its
        /// new-certs/Trust and keypairs folders, and Dispose cleans them.
        /// </summary>
        private static readonly string MonoStore = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), ".mono");
        /// <summary>
        /// Temporary working folder for the PEM, key and PFX files, made unique per fixture by a
        /// Guid and deleted recursively in Dispose.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "selmevik-cert-" + Guid.NewGuid().ToString("N"));
        private readonly string trustFile;

        public CertificateFixture()
        {
            SubjectName = "selmevik-test-" + Guid.NewGuid().ToString("N");
            Directory.CreateDirectory(dir);
            string pem = Path.Combine(dir, "cert.pem"), key = Path.Combine(dir, "key.pem"), pfx = Path.Combine(dir, "cert.pfx");
            // -nodes leaves the private key unencrypted, so the pkcs12 export that follows reads
            // it without a passphrase.
            Run("openssl", "req -x509 -newkey rsa:2048 -nodes -days 2 -subj /CN=" + SubjectName + " -keyout " + key + " -out " + pem);
            // Mono reads PKCS#12 protected with SHA-1 and 3DES only.
            Run("openssl", "pkcs12 -export -in " + pem + " -inkey " + key + " -out " + pfx + " -passout pass:test -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1");
            // certmgr puts the certificate in LocalMachine "My" and its private key in Mono's key pair store.
            Run("certmgr", "-add -c -m -p test My " + pfx);
            // Added to "MY" with its private key, so that the store's copy carries the key too.
            Certificate = new X509Certificate2(pfx, "test", X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.PersistKeySet | X509KeyStorageFlags.Exportable);
            Change("MY", store => store.Add(Certificate));
            string trustDir = Path.Combine(MonoStore, "new-certs", "Trust");
            Directory.CreateDirectory(trustDir);
            // The trust file is named by openssl's subject hash of the certificate with a ".0"
            // suffix; Trim drops the newline that openssl prints after the hash.
            trustFile = Path.Combine(trustDir, Run("openssl", "x509 -noout -subject_hash -in " + pem).Trim() + ".0");
            File.Copy(pem, trustFile);
        }

        public string SubjectName { get; private set; }

        public X509Certificate2 Certificate { get; private set; }

        public void Dispose()
        {
            Change("MY", store => store.Remove(Certificate));
            Change("My", store => store.Remove(Certificate));
            File.Delete(trustFile);
            // Key pair files are matched by content: a file is deleted only when its text holds
            // this certificate's public modulus in Base64.
            string modulus = Convert.ToBase64String(((RSA)Certificate.PublicKey.Key).ExportParameters(false).Modulus);
            foreach (string keyPair in Directory.GetFiles(Path.Combine(MonoStore, "keypairs")))
            {
                if (File.ReadAllText(keyPair).Contains(modulus))
                {
                    File.Delete(keyPair);
                }
            }
            Directory.Delete(dir, true);
        }

        private static void Change(string storeName, Action<X509Store> change)
        {
            var store = new X509Store(storeName, StoreLocation.LocalMachine);
            store.Open(OpenFlags.ReadWrite);
            change(store);
            store.Close();
        }

        /// <summary>
        /// Runs a tool to completion and returns its standard output, which the constructor uses
        /// for the subject hash; a non-zero exit code becomes an InvalidOperationException carrying
        /// the command and its standard error.
        /// </summary>
        private static string Run(string file, string arguments)
        {
            var info = new ProcessStartInfo(file, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (Process process = Process.Start(info))
            {
                string output = process.StandardOutput.ReadToEnd();
                string error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    throw new InvalidOperationException(file + " " + arguments + " failed: " + error);
                }
                return output;
            }
        }
    }

    public class CertificateTests : IClassFixture<CertificateFixture>
    {
        private readonly CertificateFixture fixture;

        public CertificateTests(CertificateFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void TextRoundTripsThroughTheCertificateAsStringAndAsBytes()
        {
            const string plainText = "4111 1111 1111 1111; 12/29";
            // The thumbprint is lower-cased, so the test also expects DataProtector to find the
            // certificate regardless of hex case.
            var protector = new DataProtector { Thumbprint = fixture.Certificate.Thumbprint.ToLower() };
            protector.Init();

            string cipherText = protector.Encrypt(plainText);
            Assert.DoesNotContain("4111", cipherText);
            Assert.Equal(plainText, protector.Decrypt(cipherText));
            Assert.Equal(plainText, protector.DecryptToByte(protector.EncryptToByte(plainText)));
        }

        [Fact]
        public void InitFailsWhenNoCertificateHasTheThumbprint()
        {
            var protector = new DataProtector { Thumbprint = new string('0', 40) };

            Assert.Throws<InvalidOperationException>(() => protector.Init());
        }

        [Fact]
        public void CertificateIsFoundByThumbprintOrSubjectAndAMissThrows()
        {
            // The string overload gets lower-case store and location names and a find type given
            // by name; the test expects it to return the same certificate as the enum overload.
            X509Certificate2 byThumbprint = CertificateUtility.GetCertificate("my", "localmachine", fixture.Certificate.Thumbprint, "FindByThumbprint");
            X509Certificate2 bySubject = CertificateUtility.GetCertificate(StoreName.My, StoreLocation.LocalMachine, fixture.SubjectName, X509FindType.FindBySubjectName);

            Assert.Equal(fixture.Certificate.Thumbprint, byThumbprint.Thumbprint);
            Assert.Equal(fixture.Certificate.Thumbprint, bySubject.Thumbprint);
            // A subject built from a fresh Guid cannot exist, and the lookup is expected to throw
            // ApplicationException rather than return null.
            Assert.Throws<ApplicationException>(() => CertificateUtility.GetCertificate("My", "LocalMachine", "nobody-" + Guid.NewGuid(), "FindBySubjectName"));
        }
    }
}
