/*
 * Keeps the current ExecutionContext in HttpContext.Current.Items, so each ASP.NET request has its
 * own; removing stores null under the key and ignores the context passed in.
 */
using System;
using System.Web;

namespace Selmevik.Common
{
    public class AspExecutionContextLifetimeManager : IExecutionContextLifetimeManager
    {
        /// <summary>
        /// Static so that the new manager built on every ExecutionContext lookup still reads and
        /// writes the same slot.
        /// </summary>
        private static Guid contextId = Guid.NewGuid();

        public ExecutionContext GetCurrentExecutionContext()
        {
            return (ExecutionContext)HttpContext.Current.Items[contextId];
        }

        public void SetCurrentExecutionContext(ExecutionContext executionContext)
        {
            HttpContext.Current.Items[contextId] = executionContext;
        }

        public void RemoveCurrentExecutionContext(ExecutionContext executionContext)
        {
            HttpContext.Current.Items[contextId] = null;
        }
    }
}
