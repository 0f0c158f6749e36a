namespace Selmevik.Billing.Core.Sdk.Events.Invoices
{
    using Selmevik.Billing.Core.Sdk.BusinessObjects;

    /// <summary>
    /// EventArgs for PreSendSingleInvoice event.
    /// </summary>
    public class PreSendSingleInvoiceEventArgs : EventArgsBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PreSendSingleInvoiceEventArgs"/> class.
        /// </summary>
        /// <param name="invoice">The invoice.</param>
        public PreSendSingleInvoiceEventArgs(Invoice invoice)
            : base()
        {
            this.Invoice = invoice;
        }

        /// <summary>
        /// Gets or sets the invoice.
        /// </summary>
        /// <value>The invoice.</value>
        public Invoice Invoice { get; set; }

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

        /// <summary>
        /// Gets or sets the job.
        /// </summary>
        /// <value>The job.</value>
        public BulkSendJob Job { get; set; }
    }
}
