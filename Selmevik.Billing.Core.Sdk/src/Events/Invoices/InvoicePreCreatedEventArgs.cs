namespace Selmevik.Billing.Core.Sdk.Events.Invoices
{
    using Selmevik.Billing.Core.Sdk.BusinessObjects;

    /// <summary>
    /// EventArgs for InvoicePreCreated event.
    /// </summary>
    public class InvoicePreCreatedEventArgs : EventArgsBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InvoicePreCreatedEventArgs"/> class.
        /// </summary>
        /// <param name="invoice">The invoice.</param>
        /// <param name="appendToUnsent">if set to <c>true</c> [append to unsent].</param>
        public InvoicePreCreatedEventArgs(Invoice invoice, bool appendToUnsent)
            : base()
        {
            // The invoice is stored by reference, so handlers can see and change it before
            // creation.
            this.Invoice = invoice;
            this.AppendToUnsent = appendToUnsent;
        }
        /// <summary>
        /// Gets or sets the invoice.
        /// </summary>
        /// <value>The invoice.</value>
        public Invoice Invoice { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [append to unsent].
        /// </summary>
        /// <value><c>true</c> if [append to unsent]; otherwise, <c>false</c>.</value>
        public bool AppendToUnsent { get; set; }
    }
}
