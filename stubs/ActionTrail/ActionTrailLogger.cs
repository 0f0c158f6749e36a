// Stand-in for Selmevik.ActionTrail.Logging.ActionTrailLogger (Selmevik.ActionTrail, an outside
// library of the maker). Written from the Sdk's caller (ActionTrailActivityLogger): fills an
// Enterprise Library LogEntry for an action or an exception; the caller writes it with Logger.Write.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Selmevik.ActionTrail.Base;

namespace Selmevik.ActionTrail.Logging
{
    public static class ActionTrailLogger
    {
        /// <summary>
        /// An action: the title and short message, and each detail written as text (objects of a
        /// [SelmevikSerialize] class by their marked members only).
        /// </summary>
        public static void PrepareActionForLogging(LogEntry logEntry, string title, IDictionary<string, object> details, string application, ExtendedLogData extendedLogData)
        {
            logEntry.Title = title;
            logEntry.Message = extendedLogData.ShortMessage;
            AddCommonProperties(logEntry, application, extendedLogData);
            foreach (KeyValuePair<string, object> detail in details)
            {
                logEntry.ExtendedProperties[detail.Key] = Serialize(detail.Value);
            }
        }

        /// <summary>
        /// An exception, logged in place of the action: its type as title, its message, and the
        /// whole exception text.
        /// </summary>
        public static void PrepareExceptionForLogging(LogEntry logEntry, Exception exception, string application, ExtendedLogData extendedLogData)
        {
            logEntry.Title = exception.GetType().FullName;
            logEntry.Message = exception.Message;
            logEntry.Severity = TraceEventType.Error;
            AddCommonProperties(logEntry, application, extendedLogData);
            logEntry.ExtendedProperties["ShortMessage"] = extendedLogData.ShortMessage;
            logEntry.ExtendedProperties["Exception"] = exception.ToString();
        }

        private static void AddCommonProperties(LogEntry logEntry, string application, ExtendedLogData extendedLogData)
        {
            logEntry.ExtendedProperties["Application"] = application;
            logEntry.ExtendedProperties["AccountId"] = extendedLogData.AccountId;
            logEntry.ExtendedProperties["Username"] = extendedLogData.Username;
        }

        private static string Serialize(object value)
        {
            if (value == null)
            {
                return null;
            }
            if (value is string)
            {
                return (string)value;
            }
            Type type = value.GetType();
            if (type.IsDefined(typeof(SelmevikSerializeAttribute), true))
            {
                var members = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .Select(p => new { Property = p, Mark = (SelmevikSerializeAttribute)Attribute.GetCustomAttribute(p, typeof(SelmevikSerializeAttribute), true) })
                    .Where(m => m.Mark != null && m.Property.GetIndexParameters().Length == 0)
                    .Select(m => (m.Mark.Name ?? m.Property.Name) + "=" + Serialize(m.Property.GetValue(value, null)));
                return type.Name + " {" + string.Join(", ", members) + "}";
            }
            var enumerable = value as IEnumerable;
            if (enumerable != null)
            {
                return "[" + string.Join(", ", enumerable.Cast<object>().Select(Serialize)) + "]";
            }
            return value.ToString();
        }
    }
}
