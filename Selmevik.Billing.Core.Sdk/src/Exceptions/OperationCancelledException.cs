/*
 * A plain Exception subclass with a parameterless constructor and one that passes a message to the
 * base.
 */
namespace Selmevik.Billing.Core.Sdk.Exceptions
{
    using System;
    
    public class OperationCancelledException : Exception
    {
        public OperationCancelledException()
        {
        }

        public OperationCancelledException(string message) : base(message)
        {
        }
    }
}
