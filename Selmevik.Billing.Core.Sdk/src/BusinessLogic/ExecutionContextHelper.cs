using Selmevik.Billing.Core.DataLayer;
using Selmevik.Common;

namespace Selmevik.Billing.Core.Sdk.BusinessLogic
{
    /// <summary>
    /// Helper for work with execution context.
    /// </summary>
    public class ExecutionContextHelper
    {
        /// <summary>
        /// Creates execution context if does not exist already and place DbManager extension in it.
        /// </summary>
        /// <returns>True it cxecution context was created, false otherwise.</returns>
        public static bool PrepareContext()
        {
            // Callers use the return value to learn whether they created the context and are
            // therefore the ones who must dispose of it.
            var contextCreated = false;
            if (ExecutionContext.Current == null)
            {
                ExecutionContext.CreateExecutionContext();
                contextCreated = true;
            }

            // This check keeps a second DbManager from being added when the context already
            // exists.
            if (!ExecutionContext.Current.IsExtendedBy(typeof(DbManager)))
            {
                ExecutionContext.Current.AddExtension(new DbManager());
            }

            return contextCreated;
        }
    }
}
