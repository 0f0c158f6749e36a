// Stand-in for Enterprise Library's Microsoft.Practices.EnterpriseLibrary.Logging.Logger:
// writes a log entry to the listeners that the host's "loggingConfiguration" section gives its categories.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    public static class Logger
    {
        /// <summary>
        /// Read once, so that each listener (and the file it holds open) is created once.
        /// </summary>
        private static readonly Lazy<LoggingSettingsData> Settings = new Lazy<LoggingSettingsData>(
            () => ConfigurationManager.GetSection(LoggingSettings.SectionName) as LoggingSettingsData);

        /// <summary>
        /// Writes the entry once to each listener of its categories (the default category when it
        /// has none). Categories without a category source are not written.
        /// </summary>
        public static void Write(LogEntry log)
        {
            LoggingSettingsData settings = Settings.Value;
            if (settings == null)
            {
                throw new ConfigurationErrorsException(string.Format("The '{0}' configuration section is missing.", LoggingSettings.SectionName));
            }

            IEnumerable<string> categories = log.Categories.Count > 0 ? log.Categories : new[] { settings.DefaultCategory };
            var listeners = new List<TraceListener>();
            foreach (string category in categories)
            {
                IList<TraceListener> sourceListeners;
                if (category != null && settings.CategorySources.TryGetValue(category, out sourceListeners))
                {
                    listeners.AddRange(sourceListeners);
                }
            }

            string line = log.ToString();
            foreach (TraceListener listener in listeners.Distinct())
            {
                lock (listener)
                {
                    listener.WriteLine(line);
                    listener.Flush();
                }
            }
        }
    }
}
