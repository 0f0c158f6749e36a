/// <summary>
/// Activity Logger
/// </summary>
namespace Selmevik.Billing.Core.Sdk.Logging
{
    using System;
    using System.Collections.Generic;
    using Microsoft.Practices.EnterpriseLibrary.Logging;
    using System.Diagnostics;
    
    /// <summary>
    /// Base class for custom activity logging.
    /// </summary>
    public class ActivityLogger : IActivityLogger
    {
        /// <summary>
        /// The category the shorter WriteBase overload uses.
        /// </summary>
        protected const string ActivityLogCategory = "Activity";
        /// <summary>
        /// Added to each caller's id to form the entry's event id, e.g. id 5 becomes 42005.
        /// </summary>
        protected const int ActivityLogEntryIdBase = 42000;

        /// <summary>
        /// Writes a account activity log entry to the audit log using the specified fields.
        /// </summary>
        [Obsolete]
        public static void Write(int id, string title, string message, string account, string user, Dictionary<string, object> details)
        {
            // Forwards to LoggingHelper and does not go through WriteBase.
            LoggingHelper.LogActivity(id, title, message, account, user, details);
        }

        public void WriteBase(int id, string title, string message, string account, string user, Dictionary<string, object> details)
        {
            this.WriteBase(id, ActivityLogCategory, title, message, account, user, details);
        }

        public void WriteBase(int id, string category, string title, string message, string account, string user, Dictionary<string, object> details)
        {
            // d is the caller's own dictionary, not a copy, so the two Add calls change it; a null
            // details argument makes the first Add throw.
            Dictionary<string, object> d = details;

            // Add throws if the dictionary already has an "Account" or "User" key, so one
            // dictionary cannot be passed to two calls.
            d.Add("Account", account);
            d.Add("User", user);
            // Written with priority 0 and severity Information.
            LogEntry le = new LogEntry(message, category, 0, ActivityLogEntryIdBase + id, TraceEventType.Information, title, d);
            Logger.Write(le);
        }
    }
}
