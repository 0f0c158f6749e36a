namespace Selmevik.Billing.Core.Sdk.Events.Invoices
{
    using System.Collections.Generic;
    using System;

    /// <summary>
    /// EventArgs for SendInvoice event.
    /// </summary>
    public class SendInvoiceEventArgs : EventArgsBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SendInvoiceEventArgs"/> class.
        /// </summary>
        /// <param name="invoiceIds">The invoice ids.</param>
        public SendInvoiceEventArgs(List<Guid> invoiceIds)
            : base()
        {
            // The caller's list is stored as is, so changes a handler makes to it are visible to
            // the caller.
            this.InvoiceIds = invoiceIds;
        }

        /// <summary>
        /// Gets or sets the invoice ids of the invoices that should be sent.
        /// </summary>
        /// <value>The invoice ids.</value>
        public List<Guid> InvoiceIds { get; set; }

        /// <summary>
        /// Gets or sets the subject.
        /// </summary>
        /// <value>The subject.</value>
        public string Subject { get; set; }

        /// <summary>
        /// Gets or sets the body.
        /// </summary>
        /// <value>The body.</value>
        public string Body { get; set; }
    }
}
