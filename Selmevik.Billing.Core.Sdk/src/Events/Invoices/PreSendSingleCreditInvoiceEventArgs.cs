namespace Selmevik.Billing.Core.Sdk.Events.Invoices
{
    using Selmevik.Billing.Core.Sdk.BusinessObjects;

    /// <summary>
    /// EventArgs for PreSendSingleCreditInvoice event.
    /// </summary>
    public class PreSendSingleCreditInvoiceEventArgs : EventArgsBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PreSendSingleCreditInvoiceEventArgs"/> class.
        /// </summary>
        /// <param name="creditedInvoice">The credited invoice.</param>
        public PreSendSingleCreditInvoiceEventArgs(CreditedInvoice creditedInvoice)
            : base()
        {
            this.CreditedInvoice = creditedInvoice;
        }

        /// <summary>
        /// Gets or sets the credited invoice.
        /// </summary>
        /// <value>The credited invoice.</value>
        public CreditedInvoice CreditedInvoice { get; set; }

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
