namespace Selmevik.Billing.Core.Sdk.Events.Invoices
{
    using Selmevik.Billing.Core.Sdk.BusinessObjects;
    using System;

    /// <summary>
    /// EventArgs for InvoicePaid event.
    /// </summary>
    public class InvoicePaidEventArgs : EventArgsBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InvoicePaidEventArgs"/> class.
        /// </summary>
        /// <param name="payment">The payment.</param>
        /// <param name="invoice">The invoice.</param>
        public InvoicePaidEventArgs(Payment payment, Invoice invoice)
            : base()
        {
            // Both references are stored as given, with no null check.
            this.Payment = payment;
            this.Invoice = invoice;
        }

        /// <summary>
        /// Gets or sets the payment that has been applied on invoice to achieve balance of zero.
        /// </summary>
        /// <value>The payment.</value>
        public Payment Payment { get; set; }

        /// <summary>
        /// Gets or sets the invoice that has been paid.
        /// </summary>
        /// <value>The invoice.</value>
        public Invoice Invoice { get; set; }
    }
}
