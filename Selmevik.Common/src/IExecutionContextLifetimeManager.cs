/*
 * Contract for getting, setting and removing the execution context that counts as current for the
 * caller.
 */
namespace Selmevik.Common
{
    public interface IExecutionContextLifetimeManager
    {
        ExecutionContext GetCurrentExecutionContext();
        void SetCurrentExecutionContext(ExecutionContext executionContext);
        void RemoveCurrentExecutionContext(ExecutionContext executionContext);
    }

}
