using System;

namespace Selmevik.Billing.Core.Sdk.Exceptions
{
    /// <summary>
    /// Exception that is used for Order Interceptor implementation
    /// </summary>
    public class OrderValidationException : Exception
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public OrderValidationException()
        {
            // The default is an empty string rather than null, so readers need not check for null;
            // the inner-exception constructor leaves it null.
            this.CustomErrorCode = string.Empty;
        }

        /// <summary>
        /// Constructor that takes a message and ErrorCode
        /// </summary>
        /// <param name="message">Error message</param>
        /// <param name="customErrorCode">Custom Error Code</param>
        public OrderValidationException(string message, string customErrorCode)
            : base(message)
        {
            this.CustomErrorCode = customErrorCode;
        }

        /// <summary>
        /// Constructor that takes a message and inner exceptions
        /// </summary>
        /// <param name="message">Error message</param>
        /// <param name="innerException">Inner exceptions</param>
        public OrderValidationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Gets or sets CustomErrorCode.
        /// </summary>
        public string CustomErrorCode { get; set; }
    }
}
