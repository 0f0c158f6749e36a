/*
 * Imports bank payment files through PayFileHelper using a file format defined by the test itself.
 * The plug-in is registered once per process. Each import writes a temporary file and parses it
 * inside an SDK context whose transaction is committed. Payments are handed to a mocked billing
 * API, whose callback collects them so the tests can inspect them. A file already imported is
 * refused in a later batch, and a file of no known format creates no payments.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Moq;
using Selmevik.Billing.Core.DataLayer.Entities;
using Selmevik.Billing.Core.Sdk;
using Selmevik.Billing.Core.Sdk.BusinessLogic;
using Selmevik.Billing.Core.Sdk.BusinessObjects;
using Selmevik.Billing.Core.Sdk.Plugins;
using Selmevik.Billing.Core.Sdk.SelmevikAccountApi;
using Xunit;
using Selmevik.Tests.DataLayer;

namespace Selmevik.Tests.Sdk
{
    /// <summary>
    /// A bank file format of the test's: the line "TESTPAY", then one "reference;amount;yyyy-MM-dd"
    /// line per payment.
    /// </summary>
    public class TestPayFilePlugin : IPayFileProcessorPlugin
    {
        public string Name { get; set; }

        public ISelmevikBillingApi SelmevikBillingApi { get; set; }

        public string Description
        {
            get { return "Test bank file"; }
        }

        /// <summary>
        /// Only the first line decides whether this format applies.
        /// </summary>
        public bool DetectFile(Stream fileStream)
        {
            return new StreamReader(fileStream).ReadLine() == "TESTPAY";
        }

        public IList<Payment> ParseFile(Stream fileStream)
        {
            // Empty entries are dropped, so the trailing newline adds no blank payment; Skip(1)
            // drops the header.
            var lines = new StreamReader(fileStream).ReadToEnd().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Skip(1);
            // The amount is parsed with the invariant culture, so "12.50" reads as 12.50 in any
            // locale. The date must match yyyy-MM-dd exactly, and every payment is marked
            // BankGiro.
            return lines.Select(line => line.Split(';')).Select(f => new Payment
            {
                InvoiceReferenceNumber = f[0], Amount = decimal.Parse(f[1], CultureInfo.InvariantCulture),
                CreatedTime = DateTime.ParseExact(f[2], "yyyy-MM-dd", CultureInfo.InvariantCulture), PaymentMethodProvider = PaymentMethodEnum.BankGiro
            }).ToList();
        }
    }

    /// <summary>
    /// Bank payment files imported through PayFileHelper and the plug-in, in a transaction of
    /// the caller's; the payments go to the billing API.
    /// </summary>
    public class PayFileTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so the Lazy keeps the plug-in row from being
        /// saved more than once per process.
        /// </summary>
        private static readonly Lazy<bool> Registered = new Lazy<bool>(() =>
        {
            TestSupport.Start();
            Database.Save(new PluginData("payfile-" + Guid.NewGuid(), typeof(TestPayFilePlugin).AssemblyQualifiedName, true));
            return true;
        });

        /// <summary>
        /// A fresh reseller for each test; the batch id and the error text for a repeated file both
        /// carry its id.
        /// </summary>
        private readonly Account reseller = new Account { Id = Guid.NewGuid(), Name = "bank-" + Guid.NewGuid() };
        private readonly Mock<ISelmevikBillingApi> api = new Mock<ISelmevikBillingApi>();
        /// <summary>
        /// The mock's CreatePayment callback adds every payment it is handed, so the list shows
        /// exactly what reached the API.
        /// </summary>
        private readonly List<Payment> created = new List<Payment>();
        /// <summary>
        /// The file name is unique per test; the batch is put in front of it for each import.
        /// </summary>
        private readonly string name = "pay-" + Guid.NewGuid().ToString("N") + ".txt";

        public PayFileTests()
        {
            Assert.True(Registered.Value);
            api.Setup(a => a.GetAccount()).Returns(reseller);
            api.Setup(a => a.CreatePayment(reseller.Id, It.IsAny<IEnumerable<Payment>>())).Callback<Guid, IEnumerable<Payment>>((id, p) => created.AddRange(p));
        }

        private ParsePaymentFileResult Import(string batch, string content)
        {
            string path = Path.Combine(Path.GetTempPath(), batch + "-" + name);
            File.WriteAllText(path, content);
            // commit: true commits the caller's transaction, so a later import can see that this
            // file was recorded.
            return TestSupport.InSdkContext(() => PayFileHelper.ParsePaymentFile(api.Object, new Uri(path), batch, reseller), commit: true);
        }

        [Fact]
        public void FileIsImportedOnceAndKnownByNameAndHashInALaterBatch()
        {
            const string Content = "TESTPAY\nREF-1;12.50;2024-01-01\nREF-2;7.25;2024-01-02\n";
            ParsePaymentFileResult result = Import("20240101", Content);

            Assert.Equal(string.Empty, result.ParseErrorMessage);
            Assert.Equal(2, result.PaymentsProcessed);
            Assert.Equal("Test bank file", result.ParserDescription);
            // The batch id joins the given batch and the reseller's id.
            Assert.Equal("20240101-" + reseller.Id, result.BatchId);
            Assert.Equal(new[] { 12.50m, 7.25m }, created.Select(p => p.Amount));
            Assert.All(created, p => Assert.Equal(result.BatchId, p.BatchId));
            // Each payment's DocumentId is the imported file's name, batch prefix included.
            Assert.All(created, p => Assert.Equal("20240101-" + name, p.DocumentId));

            result = Import("20240202", Content);
            // The second import has a different path but the same content and is refused; the
            // count staying 2 shows no payments were sent again.
            Assert.Equal("PayFileAlreadyProcessed", result.ParseErrorMessage);
            Assert.Contains(reseller.Id.ToString(), result.ParserErrorMessageLong);
            Assert.Equal(2, created.Count);
        }

        [Fact]
        public void FileOfNoKnownFormatIsNotImported()
        {
            Assert.Equal("UnknownFormat", Import("20240303", "NOT A BANK FILE\n").ParseErrorMessage);
            // An unknown format stops the import before the API is ever asked to create payments.
            api.Verify(a => a.CreatePayment(It.IsAny<Guid>(), It.IsAny<IEnumerable<Payment>>()), Times.Never());
        }
    }
}
