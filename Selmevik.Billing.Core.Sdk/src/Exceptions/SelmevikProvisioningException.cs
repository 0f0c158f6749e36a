/*
 * Exception type for provisioning errors, with constructors for no message, a message, or a
 * message plus an inner exception.
 */
using System;

namespace Selmevik.Billing.Core.Sdk.Exceptions
{
    public class SelmevikProvisioningException : Exception
    {
        public SelmevikProvisioningException() { }
        public SelmevikProvisioningException(string message) : base(message) { }
        public SelmevikProvisioningException(string message, Exception innerException) : base(message, innerException) { }
    }
}
