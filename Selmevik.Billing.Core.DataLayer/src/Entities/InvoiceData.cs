using System;
using System.Collections.Generic;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// Class which models an invoice
    /// </summary>
    [Serializable]
    public class InvoiceData : IDataObject
    {
        /// <summary>
        /// Initializes a new instance of the InvoiceData class.
        /// </summary>
        public InvoiceData() : this(Guid.Empty, String.Empty, String.Empty, String.Empty, String.Empty,0)
        {
        }

        /// <summary>
        /// Initializes a new instance of the InvoiceData class
        /// </summary>
        /// <param name="id">The invoice id</param>
        /// <param name="description">The short description of the invoice</param>
        /// <param name="notes">Notes</param>
        /// <param name="number">Invoice number</param>
        /// <param name="renderedContent">Rendered content of the invoice</param>
        /// <param name="total">Invoice amount</param>
        public InvoiceData(Guid id, string description, string notes, string number, string renderedContent, decimal total)
        {
            // The parameterless constructor passes Guid.Empty and empty strings through this
            // overload, so an unsaved invoice has an empty id.
            Id = id;
            Description = description;
            // Both timestamps take the same local DateTime.Now value, so a new invoice starts with
            // CreatedTime equal to LastChangeTime.
            CreatedTime = LastChangeTime = DateTime.Now;
            Notes = notes;
            Number = number;
            RenderedContent = renderedContent;
            Total = total;
            // The three collections start empty so that lines, attributes and notifications can be
            // added before saving. Payments is not set here and stays null until assigned or
            // loaded.
            CustomAttributes = new List<InvoiceCustomAttributeData>();
            InvoiceLines = new List<InvoiceLineData>();
            Notifications = new List<InvoiceNotificationData>();
            // A new invoice starts with status zero. InvoiceDate and DueDate keep
            // DateTime.MinValue until they are set.
            Status = 0;
        }

        /// <summary>
        /// Gets the invoice id
        /// </summary>
        public virtual Guid Id { get; set; }

        /// <summary>
        /// Account that created this invoice
        /// </summary>
        public virtual Guid CreatedByAccount{ get; set; }

        /// <summary>
        /// Account assigned to this invoice
        /// </summary>
        public virtual Guid Account { get;  set; }

        /// <summary>
        /// The invoice description. This property is mappeded to DB
        /// </summary>
        public virtual string Description { get; set; }

        /// <summary>
        /// Gets or sets the created time.
        /// </summary>
        /// <value>The created time.</value>
        public virtual DateTime CreatedTime { get; set; }

        /// <summary>
        /// Gets or sets the last change time.
        /// </summary>
        /// <value>The last change time.</value>
        public virtual DateTime LastChangeTime { get; set; }

        /// <summary>
        /// Gets or sets the invoice date
        /// </summary>
        /// <value>The invoice date.</value>
        public virtual DateTime InvoiceDate { get; set; }

        /// <summary>
        /// Gets or sets notes
        /// </summary>
        public virtual string Notes { get; set; }

        /// <summary>
        /// Gets or sets invoice number
        /// </summary>
        public virtual string Number { get; set; }

        /// <summary>
        /// Gets or sets the rendered content of the invoice
        /// </summary>
        public virtual string RenderedContent { get; set; }

        /// <summary>
        /// Gets or sets the template for this invoice
        /// </summary>
        public virtual TemplateData Template { get; set; }

        /// <summary>
        /// Gets or sets total charged amount
        /// </summary>
        public virtual decimal Total { get; set; }

        /// <summary>
        /// Gets or sets subtotal
        /// </summary>
        public virtual decimal Subtotal { get; set; }

        /// <summary>
        /// Gets or sets the invoice currency
        /// </summary>
        public virtual string Currency { get; set; }

        /// <summary>
        /// Gets or sets the penalty rate (the tax percentage charged if the payment is late)
        /// </summary>
        /// <value>The pentaly rate.</value>
        public virtual decimal PenaltyRate { get; set; }

        /// <summary>
        /// Gets or sets the name of the tax 1.
        /// </summary>
        /// <value>The name of the tax 1.</value>
        public virtual string Tax1Name { get; set; }

        /// <summary>
        /// Gets or sets the tax 1 total.
        /// </summary>
        /// <value>The tax 1 total.</value>
        public virtual decimal Tax1Total { get; set; }

        /// <summary>
        /// Gets or sets the name of the tax 2.
        /// </summary>
        /// <value>The name of the tax 2.</value>
        public virtual string Tax2Name { get; set; }

        /// <summary>
        /// Gets or sets the tax 2 total.
        /// </summary>
        /// <value>The tax 2 total.</value>
        public virtual decimal Tax2Total { get; set; }

        /// <summary>
        /// Gets or sets invoice status
        /// </summary>
        public virtual int Status { get; set; }

        /// <summary>
        /// Gets or sets send status
        /// </summary>
        public virtual int SendStatus { get; set; }

        /// <summary>
        /// Gets or sets invoice type
        /// </summary>
        public virtual int Type { get; set; }

        /// <summary>
        /// Gets or sets payment status
        /// </summary>
        public virtual int PaymentStatus { get; set; }

        /// <summary>
        /// Gets or sets due-date
        /// </summary>
        public virtual DateTime DueDate { get; set; }

        /// <summary>
        /// Gets or sets resller-company-name
        /// </summary>
        public virtual string ResellerCompanyName { get; set; }

        /// <summary>
        /// Gets or sets resller-company-number
        /// </summary>
        public virtual string ResellerCompanyNumber { get; set; }

        /// <summary>
        /// Gets or sets resller-first-name
        /// </summary>
        public virtual string ResellerFirstName { get; set; }

        /// <summary>
        /// Gets or sets resller-last-name
        /// </summary>
        public virtual string ResellerLastName { get; set; }

        /// <summary>
        /// Gets or sets resller-address
        /// </summary>
        public virtual string ResellerAddress { get; set; }

        /// <summary>
        /// Gets or sets resller-address2
        /// </summary>
        public virtual string ResellerAddress2 { get; set; }

        /// <summary>
        /// Gets or sets resller-city
        /// </summary>
        public virtual string ResellerCity { get; set; }

        /// <summary>
        /// Gets or sets resller-zip
        /// </summary>
        public virtual string ResellerZip { get; set; }

        /// <summary>
        /// Gets or sets resller-country
        /// </summary>
        public virtual string ResellerCountry { get; set; }

        /// <summary>
        /// Gets or sets customer-id
        /// </summary>
        public virtual Guid CustomerId { get; set; }

        /// <summary>
        /// Gets or sets customer-name
        /// </summary>
        public virtual string CustomerName { get; set; }

        /// <summary>
        /// Gets or sets customer-company-name
        /// </summary>
        public virtual string CustomerCompanyName { get; set; }

        /// <summary>
        /// Gets or sets customer-company-number
        /// </summary>
        public virtual string CustomerCompanyNumber { get; set; }

        /// <summary>
        /// Gets or sets customer-first-name
        /// </summary>
        public virtual string CustomerFirstName { get; set; }

        /// <summary>
        /// Gets or sets customer-last-name
        /// </summary>
        public virtual string CustomerLastName { get; set; }

        /// <summary>
        /// Gets or sets customer-address
        /// </summary>
        public virtual string CustomerAddress { get; set; }

        /// <summary>
        /// Gets or sets customer-address2
        /// </summary>
        public virtual string CustomerAddress2 { get; set; }

        /// <summary>
        /// Gets or sets customer-city
        /// </summary>
        public virtual string CustomerCity { get; set; }

        /// <summary>
        /// Gets or sets customer-zip
        /// </summary>
        public virtual string CustomerZip { get; set; }

        /// <summary>
        /// Gets or sets customer-country
        /// </summary>
        public virtual string CustomerCountry { get; set; }

        /// <summary>
        /// Gets or sets customer-email
        /// </summary>
        public virtual string CustomerEmail { get; set; }

        /// <summary>
        /// Gets or sets the list of InvoiceCustomAttributeData.
        /// </summary>
        /// <value>The list of InvoiceCustomAttributeData.</value>
        public virtual IList<InvoiceCustomAttributeData> CustomAttributes { get; set; }

        /// <summary>
        /// Gets or sets the list of InvoiceLineData.
        /// </summary>
        /// <value>The list of InvoiceLineData.</value>
        public virtual IList<InvoiceLineData> InvoiceLines { get; set; }

        /// <summary>
        /// Gets or sets the list of PaymentData.
        /// </summary>
        /// <value>The list of PaymentData.</value>
        public virtual IList<PaymentData> Payments { get; set; }

        /// <summary>
        /// Gets or sets customer legal number (that can only be set from UI)
        /// </summary>
        /// <value>The customer legal number.</value>
        public virtual string CustomerLegalNumber { get; set; }

        /// <summary>
        /// Gets or sets reference that can only be set from UI
        /// </summary>
        /// <value>The reference number.</value>
        public virtual string ReferenceNumber { get; set; }

        /// <summary>
        /// Gets or sets the notifications.
        /// </summary>
        /// <value>The notifications.</value>
        public virtual IList<InvoiceNotificationData> Notifications { get; set; }

        /// <summary>
        /// Determines whether two InvoiceData object have the same value.
        /// </summary>
        /// <param name="obj">The System.Object to compare to the current InvoiceData object</param>
        /// <returns>true if the value of the value parameter matches the value of the current InvoiceData object; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            // Equality rests only on Id. Two instances holding the same Id are equal even if their
            // other fields differ.
            if (ReferenceEquals(this, obj)) return true;
            // Objects of a different runtime type are never equal, even when they share the same
            // Id.
            if (obj == null || obj.GetType() != GetType()) return false;

            var invoiceData = (InvoiceData)obj;

            // Two unsaved invoices that both hold Guid.Empty compare as equal.
            return Id == invoiceData.Id;
        }

        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// </summary>
        /// <returns>A hash code for the current InvoiceData object.</returns>
        public override int GetHashCode()
        {
            unchecked
            {
                // The result is 27 * 57 * Id hash, which is 1539 times the Guid hash. Overflow
                // wraps because of the unchecked block, for example when the hash is 2,000,000.
                var result = 57;
                result = 27 * result * Id.GetHashCode();
                return result;
            }
        }
    }
}
