// Stand-in for Enterprise Library's Microsoft.Practices.EnterpriseLibrary.Logging.LogEntry:
// one log message with its categories, event id, priority, severity, title and extended properties.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    public class LogEntry
    {
        public LogEntry()
        {
            Message = string.Empty;
            Title = string.Empty;
            Categories = new List<string>();
            Severity = TraceEventType.Information;
            ExtendedProperties = new Dictionary<string, object>();
        }

        public LogEntry(object message, string category, int priority, int eventId, TraceEventType severity, string title, IDictionary<string, object> properties)
            : this()
        {
            Message = message == null ? string.Empty : message.ToString();
            Categories.Add(category);
            Priority = priority;
            EventId = eventId;
            Severity = severity;
            Title = title;
            if (properties != null)
            {
                ExtendedProperties = properties;
            }
        }

        public string Message { get; set; }

        public string Title { get; set; }

        public ICollection<string> Categories { get; set; }

        public int Priority { get; set; }

        public int EventId { get; set; }

        public TraceEventType Severity { get; set; }

        public IDictionary<string, object> ExtendedProperties { get; set; }

        /// <summary>
        /// The line a listener writes: time, severity, event id, categories, title, message and
        /// the extended properties.
        /// </summary>
        public override string ToString()
        {
            // The time printed is the local time at the moment ToString is called. Enterprise
            // Library's LogEntry instead records its own TimeStamp when the entry is created, and
            // this stub keeps no such field.
            return string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1} {2} [{3}] {4}: {5} {{{6}}}",
                DateTime.Now, Severity, EventId, string.Join(",", Categories), Title, Message,
                string.Join("; ", ExtendedProperties.Select(p => p.Key + "=" + p.Value)));
        }
    }
}
