// Stand-in for Enterprise Library's Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy:
// handles an exception by the policy of that name in the host's "exceptionHandling" configuration section.
using System;
using System.Collections.Generic;
using System.Configuration;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.Configuration;

namespace Microsoft.Practices.EnterpriseLibrary.ExceptionHandling
{
    public static class ExceptionPolicy
    {
        /// <summary>
        /// Runs the handlers that the named policy configures for the most specific configured base
        /// type of the exception, then tells whether the caller should rethrow the original
        /// exception: false for postHandlingAction None, true for NotifyRethrow and for an
        /// exception whose type the policy does not list; for ThrowNewException the exception that
        /// the last handler returned is thrown.
        /// </summary>
        public static bool HandleException(Exception exceptionToHandle, string policyName)
        {
            if (exceptionToHandle == null)
            {
                throw new ArgumentNullException("exceptionToHandle");
            }

            var policies = ConfigurationManager.GetSection(ExceptionHandlingSettings.SectionName) as IDictionary<string, ExceptionPolicyData>;
            ExceptionPolicyData policy;
            if (policies == null || !policies.TryGetValue(policyName, out policy))
            {
                throw new ConfigurationErrorsException(string.Format("The exception policy '{0}' is not in the '{1}' configuration section.", policyName, ExceptionHandlingSettings.SectionName));
            }

            ExceptionTypeData entry = null;
            for (Type type = exceptionToHandle.GetType(); type != null && entry == null; type = type.BaseType)
            {
                policy.ExceptionTypes.TryGetValue(type, out entry);
            }

            if (entry == null)
            {
                return true;
            }

            Guid handlingInstanceId = Guid.NewGuid();
            Exception current = exceptionToHandle;
            foreach (CustomHandlerData handler in entry.Handlers)
            {
                current = handler.CreateHandler().HandleException(current, handlingInstanceId);
            }

            switch (entry.PostHandlingAction)
            {
                case PostHandlingAction.None:
                    return false;
                case PostHandlingAction.ThrowNewException:
                    throw current;
                default:
                    return true;
            }
        }
    }
}
