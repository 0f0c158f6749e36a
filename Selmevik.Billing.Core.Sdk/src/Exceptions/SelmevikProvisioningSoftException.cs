/*
 * Exception type with the three standard constructors and nothing more than the base Exception
 * carries.
 */
namespace Selmevik.Billing.Core.Sdk.Exceptions
{
    using System;

    public class SelmevikProvisioningSoftException : Exception
    {
        public SelmevikProvisioningSoftException() : base() { }

        public SelmevikProvisioningSoftException(string message) : base(message) { }

        public SelmevikProvisioningSoftException(string message, Exception innerException) : base(message, innerException) { }
    }
}
