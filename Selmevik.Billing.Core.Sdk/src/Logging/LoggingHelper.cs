/*
 * Provides static entry points for writing activity and action-trail log entries. Each call
 * resolves a named IActivityLogger from the Unity container held by ClassContainer and passes its
 * arguments straight to WriteBase. The general activity log uses the ActivityLogger registration,
 * and both action-trail overloads use ActionTrailActivityLogger.
 */
using System.Collections.Generic;
using Selmevik.Billing.Core.Sdk.Logging;
using Unity;

namespace Selmevik.Billing.Core.Sdk.Logging
{
    public class LoggingHelper
    {
        /// <summary>
        /// Ids of action-trail entries by the class of object they are about.
        /// </summary>
        public enum ActionTrailClasses
        {
            Invoice = 10
        }

        /// <summary>
        /// The trail-type ids of <see cref="Selmevik.Billing.Core.Sdk.ActionTrail.TrailType"/>.
        /// </summary>
        public class TrailTypes : Selmevik.Billing.Core.Sdk.ActionTrail.TrailType
        {
        }

        public static void LogActivity(int id, string title, string message, string account, string user, Dictionary<string, object> details)
        {
            // The logger is resolved on every call rather than cached, so each write uses whatever
            // the container's registration returns at that moment.
            var activityLogger = ClassContainer.Instance.UnityContainer.Resolve<IActivityLogger>("ActivityLogger");
            activityLogger.WriteBase(id, title, message, account, user, details);
        }

        public static void LogActionTrail(int id, string title, string message, string account, string user, Dictionary<string, object> details)
        {
            var activityLogger = ClassContainer.Instance.UnityContainer.Resolve<IActivityLogger>("ActionTrailActivityLogger");
            activityLogger.WriteBase(id, title, message, account, user, details);
        }

        /// <summary>
        /// Works like the overload above but passes a category to the WriteBase overload that
        /// accepts one.
        /// </summary>
        public static void LogActionTrail(int id, string category, string title, string message, string account, string user, Dictionary<string, object> details)
        {
            var activityLogger = ClassContainer.Instance.UnityContainer.Resolve<IActivityLogger>("ActionTrailActivityLogger");
            activityLogger.WriteBase(id, category, title, message, account, user, details);
        }
    }
}
