/*
 * Stores the current ExecutionContext on the channel of the current WCF OperationContext, inside
 * an ExecutionContextOperationExtension that is added on first use and reused afterwards. Every
 * operation needs an operation context: reading without one returns null, while setting or
 * removing throws.
 */
using System;
using System.ServiceModel;

namespace Selmevik.Common
{
    public class ServiceBasedExecutionContextLifetimeManager : IExecutionContextLifetimeManager
    {
        /// <summary>
        /// Throws outside a WCF operation; when this type is configured by name, the exception goes
        /// through GetLifetimeManager's Fallback check.
        /// </summary>
        public ServiceBasedExecutionContextLifetimeManager()
        {
            if (OperationContext.Current == null)
            {
                throw new InvalidOperationException("Cannot instantiate execution context lifetime because OperationContext.Current is null");
            }
        }

        public ExecutionContext GetCurrentExecutionContext()
        {
            ExecutionContext executionContext = null;
            if (OperationContext.Current != null)
            {
                IContextChannel channel = OperationContext.Current.Channel;
                var executionContextExtension = channel.Extensions.Find<ExecutionContextOperationExtension>();
                // A channel that never had a context set has no extension, which reads as no
                // current context.
                if (executionContextExtension == null)
                {
                    return null;
                }
                executionContext = executionContextExtension.ExecutionContext;
            }
            return executionContext;
        }

        public void SetCurrentExecutionContext(ExecutionContext executionContext)
        {
            if (OperationContext.Current != null)
            {
                IContextChannel channel = OperationContext.Current.Channel;
                var executionContextExtension = channel.Extensions.Find<ExecutionContextOperationExtension>();
                if (executionContextExtension == null)
                {
                    executionContextExtension = new ExecutionContextOperationExtension(executionContext);
                    channel.Extensions.Add(executionContextExtension);
                }
                else
                {
                    // Goes through the extension setter, which throws if another non-null context
                    // is still held.
                    executionContextExtension.ExecutionContext = executionContext;
                }
            }
            else
            {
                throw new InvalidOperationException("Cannot set execution context because OperationContext.Current is null");
            }
        }

        /// <summary>
        /// The context passed in is ignored; whatever the extension holds is cleared, and the
        /// extension stays on the channel for the next Set. A channel without the extension throws.
        /// </summary>
        public void RemoveCurrentExecutionContext(ExecutionContext executionContext)
        {
            IContextChannel channel = OperationContext.Current.Channel;
            var executionContextExtension = channel.Extensions.Find<ExecutionContextOperationExtension>();
            if (executionContextExtension == null)
            {
                throw new InvalidOperationException("Execution context does not exist in the operation context.");
            }
            executionContextExtension.ExecutionContext = null;
        }
    }
}
