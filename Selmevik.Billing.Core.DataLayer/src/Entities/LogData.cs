using System;
using System.Collections.Generic;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// Class that represents single log item
    /// </summary>
	[Serializable]
	public class LogData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LogData"/> class.
        /// </summary>
        public LogData()
        {
            // Guid.Empty marks a log item that has not been given an id yet.
            Id = Guid.Empty;
            // The extended list starts empty rather than null, so entries can be added straight
            // away.
            ExtendedLogDataList = new List<LogExtendedData>();
            // All string fields start as String.Empty, so a log item never holds null in them
            // unless a caller sets null.
            AccountId = String.Empty;
            Username = String.Empty;
            ActivityString = String.Empty;
            AppDomainName = String.Empty;
            ErrorMessage = String.Empty;
            // EventId and Priority default to zero.
            EventId = 0;
            LoggedSeverity = String.Empty;
            MachineName = String.Empty;
            Message = String.Empty;
            ManagedThreadName = String.Empty;
            Priority = 0;
            ProcessId = String.Empty;
            ProcessName = String.Empty;
            RelatedActivityId = String.Empty;
            Severity = String.Empty;
            // DateTime.MinValue marks a timestamp that has not been set.
            Timestamp = DateTime.MinValue;
            Title = String.Empty;
            Win32ThreadId = String.Empty;
        }
        
        /// <summary>
        /// Gets or sets the log item id.
        /// </summary>
        /// <value>The id.</value>
        public virtual Guid Id { get; set; }
        
        /// <summary>
        /// Gets or sets the extended log data list.
        /// </summary>
        /// <value>The extended log data list.</value>
		public virtual IList<LogExtendedData> ExtendedLogDataList { get; set; }

        /// <summary>
        /// Reference to the customer that was logged in
        /// </summary>
        public virtual string AccountId { get; set; }

        /// <summary>
        /// Reference to the username that was logged in
        /// </summary>
        public virtual string Username { get; set; }

        /// <summary>
        /// Reference to the activity string
        /// </summary>
        public virtual string ActivityString { get; set; }

        /// <summary>
        /// Reference to the app domain name
        /// </summary>
        public virtual string AppDomainName { get; set; }

        /// <summary>
        /// Reference to the error message
        /// </summary>
        public virtual string ErrorMessage { get; set; }

        /// <summary>
        /// Reference to the event id
        /// </summary>
        public virtual int EventId { get; set; }

        /// <summary>
        /// Reference to the logged severity
        /// </summary>
        public virtual string LoggedSeverity { get; set; }

        /// <summary>
        /// Reference to the machine name
        /// </summary>
        public virtual string MachineName { get; set; }

        /// <summary>
        /// Reference to the message
        /// </summary>
        public virtual string Message { get; set; }

        /// <summary>
        /// Reference to the managed thread name
        /// </summary>
        public virtual string ManagedThreadName { get; set; }

        /// <summary>
        /// Reference to the priority
        /// </summary>
        public virtual int Priority { get; set; }

        /// <summary>
        /// Reference to the process id
        /// </summary>
        public virtual string ProcessId { get; set; }

        /// <summary>
        /// Reference to the process name
        /// </summary>
        public virtual string ProcessName { get; set; }

        /// <summary>
        /// Reference to the related activity ID
        /// </summary>
        public virtual string RelatedActivityId { get; set; }

        /// <summary>
        /// Reference to the severity
        /// </summary>
        public virtual string Severity { get; set; }

        /// <summary>
        /// Reference to the timestamp
        /// </summary>
        public virtual DateTime Timestamp { get; set; }

        /// <summary>
        /// Reference to the title
        /// </summary>
        public virtual string Title { get; set; }

        /// <summary>
        /// Reference to the win32 thread id
        /// </summary>
        public virtual string Win32ThreadId { get; set; }
	}
}
