/*
 * Exception type with a parameterless constructor and one that wraps an inner exception with a
 * message.
 */
using System;


namespace Selmevik.Billing.Core.Sdk.Exceptions
{
    public class PluginLoadException : Exception
    {
        public PluginLoadException()
            : base()
        { }

        public PluginLoadException(string message, Exception ex)
            : base(message, ex)
        { }
    }
}
