/*
 * Checks that LoggingHelper's activity and action-trail calls each end up as one formatted line in
 * the sample's log file. Every entry carries a token that is fresh for each test instance. Logged
 * then reads back only the lines that hold that token, so entries left in the shared file by other
 * runs or other tests are ignored.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Selmevik.Billing.Core.Sdk.Logging;
using Xunit;

namespace Selmevik.Tests.Sdk
{
    /// <summary>
    /// Logging: activity and action-trail entries through the loggers that Unity resolves
    /// from the sample configuration's unity section, written by the Enterprise Library stand-in
    /// to the listener of their category (the sample's log file).
    /// </summary>
    public class LoggingTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own token and filters
        /// only its own lines.
        /// </summary>
        private readonly string token = Guid.NewGuid().ToString("N");

        /// <summary>
        /// The lines of the sample configuration's log file that hold this test's token.
        /// </summary>
        private string[] Logged()
        {
            // The relative name resolves against the current directory, so the tests must run
            // where the configured listener writes its file.
            string path = Path.GetFullPath("selmevik-billing.log");
            if (!File.Exists(path))
            {
                // With no file yet there are no lines, so the refusal test's empty check still
                // holds on a first run.
                return new string[0];
            }

            // FileShare.ReadWrite lets the file be read while the listener may still hold it open
            // for writing.
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = new StreamReader(stream))
            {
                // The split is on '\n' only, so a trailing '\r' stays on each line; Contains is
                // unaffected by it.
                return reader.ReadToEnd().Split('\n').Where(l => l.Contains(token)).ToArray();
            }
        }

        [Fact]
        public void ActivityAndActionTrailEntriesReachTheListenerOfTheirCategory()
        {
            LoggingHelper.LogActivity(7, "Paid", "activity " + token, "acc-1", "jane", new Dictionary<string, object> { { "Invoice", "I-1" } });
            LoggingHelper.LogActionTrail(5, "Trace", "Create", "trail " + token, "acc-2", "john", new Dictionary<string, object> { { "Key", "K-1" } });
            LoggingHelper.LogActionTrail(6, "Debug", "Update", "failed " + token, "acc-3", "john",
                new Dictionary<string, object> { { "Exception", new InvalidOperationException("broken") }, { "Application", "Scheduler" } });

            string[] lines = Logged();
            // Exactly three lines means each entry is written as a single line that carries its
            // token.
            Assert.Equal(3, lines.Length);
            // The expected event ids are the given id added to a base for each kind: activity id 7
            // gives 42007 and trail id 5 gives 43005. The activity's account and user follow its
            // details as Account and User.
            Assert.Contains(lines, l => l.Contains("Information 42007 [Activity] Paid: activity " + token) && l.Contains("Invoice=I-1; Account=acc-1; User=jane"));
            Assert.Contains(lines, l => l.Contains("Information 43005 [Trace] Create: trail " + token)
                && l.Contains("Application=Selmevik Billing API; AccountId=acc-2; Username=john; Key=K-1"));
            // An Exception detail turns the trail entry into an Error whose text is the
            // exception's type and message, and the short message moves into the details. The
            // Application detail replaces the default application name that the previous entry
            // shows.
            Assert.Contains(lines, l => l.Contains("Error 43006 [Debug] System.InvalidOperationException: broken")
                && l.Contains("Application=Scheduler; AccountId=acc-3; Username=john; ShortMessage=failed " + token));
        }

        [Fact]
        public void DetailsAlreadyHoldingTheAccountAreRefusedByTheActivityLog()
        {
            var details = new Dictionary<string, object> { { "Account", "acc-1" } };
            // An Account key in the details clashes with the account argument. The call throws,
            // and the empty read shows that nothing was written first.
            Assert.Throws<ArgumentException>(() => LoggingHelper.LogActivity(1, "Paid", "twice " + token, "acc-1", "jane", details));
            Assert.Empty(Logged());
        }
    }
}
