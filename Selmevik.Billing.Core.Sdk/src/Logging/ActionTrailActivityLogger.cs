/*
 * Writes activity events to the Enterprise Library logger as Information entries. Each entry goes
 * to the action-trail helpers, which attach either exception details or action details.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Selmevik.ActionTrail.Logging;

namespace Selmevik.Billing.Core.Sdk.Logging
{
    public class ActionTrailActivityLogger : IActivityLogger
    {
        protected const string ActivityLogCategory = "Activity";
        /// <summary>
        /// Caller ids are offsets from this base, so id 12 becomes event 43012.
        /// </summary>
        protected const int ActivityLogEntryIdBase = 43000;
        /// <summary>
        /// Shorthand that logs under the Activity category.
        /// </summary>
        public void WriteBase(int id, string title, string message, string account, string user, Dictionary<string, object> details)
        {
            WriteBase(id, ActivityLogCategory, title, message, account, user, details);
        }

        public void WriteBase(int id, string category, string title, string message, string account, string user, Dictionary<string, object> details)
        {
            LogEntry logEntry = new LogEntry();
            logEntry.EventId = ActivityLogEntryIdBase + id;
            logEntry.Priority = 0;
            logEntry.Severity = System.Diagnostics.TraceEventType.Information;
            logEntry.Categories.Add(category);

            // details must be non-null; an "Application" entry overrides the default application
            // name.
            var application = (details.ContainsKey("Application") ? details["Application"].ToString() : "Selmevik Billing API");

            // An "Exception" entry must hold an Exception or the cast throws. When one is present,
            // the entry is logged as an exception instead of an action, and title is not passed
            // on.
            Exception ex = (Exception)(details.ContainsKey("Exception") ? details["Exception"] : null);

            var extendedLogData = new ExtendedLogData
            {
                AccountId = account,
                Username = user,
                ShortMessage = message
            };
            if (ex != null)
            {
                ActionTrailLogger.PrepareExceptionForLogging(logEntry, ex, application, extendedLogData);
            }
            else
            {
                ActionTrailLogger.PrepareActionForLogging(logEntry, title, details, application, extendedLogData);
            }

            Logger.Write(logEntry);
        }

    }
}
