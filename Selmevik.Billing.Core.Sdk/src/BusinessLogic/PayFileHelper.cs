/*
 * Imports a payment file at most once per name and content hash, and turns its rows into payments.
 * It hashes the file and checks the process log. It then asks each pay-file plugin in turn to
 * detect the format, and parses the file with the first one that accepts it. Payments that already
 * match a stored payment are dropped, and the rest are created through the API. Only after that is
 * the file recorded in the log. An empty file name throws; the other outcomes shown come back as a
 * ParsePaymentFileResult whose ParseErrorMessage holds a short code. The file is opened separately
 * for hashing, for each detection and for parsing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Selmevik.Billing.Core.DataLayer.Entities;
using Selmevik.Billing.Core.DataLayer.Repositories;
using Selmevik.Billing.Core.Sdk.BusinessObjects;
using Unity;
using Selmevik.Billing.Core.Sdk.Plugins;
using System.Security.Cryptography;
using System.Diagnostics.CodeAnalysis;
using Selmevik.Billing.Core.Sdk.SelmevikAccountApi;

namespace Selmevik.Billing.Core.Sdk.BusinessLogic {
    public static class PayFileHelper {
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Check already done in public method in ISelmevikBillingApi.")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Check already done in public method in ISelmevikBillingApi.")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2", Justification = "Check already done in public method in ISelmevikBillingApi.")]
        public static ParsePaymentFileResult ParsePaymentFile(ISelmevikBillingApi selmevikBillingApi, Uri filePath, string batchTimestampPart, Account account) {
            // Need to check if file has already been processed
            string filename = Path.GetFileName(filePath.LocalPath);

            // A path that ends in a separator yields an empty name and is rejected here before the
            // file is opened.
            if (String.IsNullOrEmpty(filename)) {
                throw new ArgumentException(String.Format("Invalid file path {0} for pay file.", filePath));
            }

            // The name as given, batch prefix included, is kept and stamped on every imported
            // payment as its DocumentId.
            string originalFilename = filename;
            // Replace removes every occurrence of "<batchTimestampPart>-" in the name, not just a
            // leading one. For example, with "B7" the name "B7-pay.txt" becomes "pay.txt". This
            // lets the same file sent under another batch prefix match the same log entry.
            filename = filename.Replace(String.Format("{0}-", batchTimestampPart), String.Empty);
            string md5sum = GetMd5Hash(filePath);

            // The batch id joins the timestamp part and the account id, for example "B7-<account
            // id>". It is returned on every result path below.
            string batchId = string.Format("{0}-{1}", batchTimestampPart, account.Id);
            using (PayFileProcessLogRepository payFileProcLogRepos = new PayFileProcessLogRepository()) {
                // Both the stripped name and the MD5 must match. A renamed copy with identical
                // content is not caught here; only the per-payment check below stops its payments
                // being duplicated.
                var isProcessed = payFileProcLogRepos.GetByFilenameAndHash(filename, md5sum);

                // An earlier import stops the run before any plugin is loaded. The long message
                // carries that import's account id and time.
                if (isProcessed != null) {
                    return new ParsePaymentFileResult() {
                        ParserErrorMessageLong = string.Format("AccountId:{0};Timestamp:{1};", isProcessed.AccountId, isProcessed.Timestamp),
                        ParseErrorMessage = "PayFileAlreadyProcessed",
                        ParserDescription = string.Empty,
                        BatchId = batchId
                    };
                }
            }

            IPayFileProcessorPlugin foundPlugin = null;
            // Detection order is the order in which the factory returns the plugins, and the first
            // plugin that accepts the file wins.
            var parsers = PluginFactory.GetInstances<IPayFileProcessorPlugin>(selmevikBillingApi);

            foreach (var plugin in parsers) {
                // A fresh stream for each plugin means every DetectFile starts at position zero,
                // however far the previous plugin read.
                using (var stream = new FileStream(filePath.LocalPath, FileMode.Open)) {
                    if (plugin.DetectFile(stream)) {
                        foundPlugin = plugin;
                        break;
                    }
                }
            }

            // No plugin recognised the file, so it is reported as "UnknownFormat" and nothing is
            // logged. A later retry is therefore not blocked.
            if (foundPlugin == null) {
                return new ParsePaymentFileResult() {
                    ParserErrorMessageLong = string.Empty,
                    ParseErrorMessage = "UnknownFormat",
                    ParserDescription = string.Empty,
                    BatchId = batchId
                };
            }

            // The file is opened a third time for parsing, and the payments are consumed inside
            // this using block while the stream is still open.
            using (var stream = new FileStream(filePath.LocalPath, FileMode.Open)) {
                IEnumerable<Payment> payments = foundPlugin.ParseFile(stream);
                var filteredPayments = new List<Payment>();

                using (var repos = new PaymentRepository()) {
                    // Each parsed payment is looked up by invoice reference number, amount and
                    // created time, and only payments with no stored match are kept. The list
                    // collected in this loop is not consulted, so two identical rows in one file
                    // both pass.
                    foreach (Payment payment in payments) {
                        // Need to check if the payment has been processed earlier.
                        var existingPaymentList = repos.SearchPayments(
                            payment.InvoiceReferenceNumber,
                            payment.Amount,
                            payment.CreatedTime);

                        // If there's no matching payment already try to add it.
                        if (existingPaymentList.Count == 0) {
                            payment.BatchId = batchId;
                            payment.DocumentId = originalFilename;

                            filteredPayments.Add(payment);
                        }
                    }
                }

                try {
                    // Payments are created for the account returned by GetAccount(), while the log
                    // entry below uses account.Id. When every row was a duplicate, this call still
                    // runs with an empty list.
                    selmevikBillingApi.CreatePayment(selmevikBillingApi.GetAccount().Id, filteredPayments);
                }
                catch (Exception ex) {
                    // Any failure during creation becomes "UnknownError" with the exception text.
                    // The return comes before the log entry is written, so the same file can be
                    // submitted again.
                    return new ParsePaymentFileResult() {
                        ParserErrorMessageLong = ex.Message,
                        ParseErrorMessage = "UnknownError",
                        ParserDescription = string.Empty,
                        BatchId = batchId
                    };
                }

                // All good ------> Save that file has been processed correctly.
                using (var payFileProcLogRepos = new PayFileProcessLogRepository()) {
                    // The log stores the stripped name with the hash, which is what the lookup at
                    // the top checks. The timestamp is the local time.
                    var payFileProcessLogData = new PayFileProcessLogData() {
                        Filename = filename,
                        Md5Hash = md5sum,
                        AccountId = account.Id,
                        Timestamp = DateTime.Now
                    };

                    payFileProcLogRepos.Save(payFileProcessLogData);
                }

                // PaymentsProcessed counts only the payments that survived the duplicate filter
                // and were passed to CreatePayment.
                return new ParsePaymentFileResult() {
                    ParserErrorMessageLong = string.Empty,
                    ParseErrorMessage = string.Empty,
                    ParserDescription = foundPlugin.Description,
                    BatchId = batchId,
                    PaymentsProcessed = filteredPayments.Count()
                };
            }
        }

        /// <summary>
        /// Reads the whole file and returns its MD5 as 32 lowercase hex characters. It throws if
        /// the file cannot be opened.
        /// </summary>
        private static string GetMd5Hash(Uri filePath) {
            var md5 = MD5.Create();

            byte[] hash;

            using (FileStream stream = new FileStream(filePath.LocalPath, FileMode.Open)) {
                hash = md5.ComputeHash(stream);
            }

            var sb = new System.Text.StringBuilder();
            for (int i = 0; i < hash.Length; i++) {
                // "x2" writes each byte as two lowercase hex digits, so byte 10 becomes "0a" and
                // the string length stays fixed.
                sb.Append(hash[i].ToString("x2"));
            }

            return sb.ToString();
        }
    }
}
