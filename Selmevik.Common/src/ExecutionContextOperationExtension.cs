/*
 * Channel extension used by ServiceBasedExecutionContextLifetimeManager to carry one
 * ExecutionContext on a WCF channel.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Selmevik.Common
{
    public class ExecutionContextOperationExtension : IExtension<IContextChannel>
    {
        private ExecutionContext executionContext = null;

        public ExecutionContextOperationExtension(ExecutionContext context)
        {
            this.executionContext = context;
        }

        public ExecutionContext ExecutionContext
        {
            get
            {
                return executionContext;
            }
            // Swapping one non-null context for another throws; a context must be cleared to null
            // before a new one is set.
            set
            {
                if (executionContext != null && value != null)
                {
                    throw new System.InvalidOperationException("Execution context already exist");
                }
                executionContext = value;
            }
        }

        public void Attach(IContextChannel owner)
        {
        }

        /// <summary>
        /// Removing the extension from its channel drops the context it held.
        /// </summary>
        public void Detach(IContextChannel owner)
        {
            executionContext = null;
        }
    }
}
