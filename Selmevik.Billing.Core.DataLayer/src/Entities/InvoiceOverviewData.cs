using System;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// Class that represetns a single, simplified invoice
    /// </summary>
    [Serializable]
    public class InvoiceOverviewData : IDataObject
    {
        /// <summary>
        /// Gets the invoice id
        /// </summary>
        public virtual Guid Id { get; set; }

        /// <summary>
        /// Gets or sets the invoice id
        /// </summary>
        /// <value>The invoice id.</value>
        public virtual Guid InvoiceId { get; set; }

        /// <summary>
        /// Gets or sets account id
        /// </summary>
        public virtual Guid AccountId { get; set; }

        /// <summary>
        /// Gets or sets customer id
        /// </summary>
        public virtual Guid CustomerId{ get; set; }

        /// <summary>
        /// Gets or sets invoice number
        /// </summary>
        public virtual string Number { get; set; }

        /// <summary>
        /// Gets or sets total amount
        /// </summary>
        public virtual decimal Total { get; set; }

        /// <summary>
        /// Gets or sets status
        /// </summary>
        public virtual int Status { get; set; }

        /// <summary>
        /// Gets or sets due-date
        /// </summary>
        public virtual DateTime DueDate { get; set; }

        /// <summary>
        /// Gets or sets invoice-date
        /// </summary>
        public virtual DateTime InvoiceDate { get; set; }

        /// <summary>
        /// Gets or sets send-status
        /// </summary>
        public virtual string SendStatus { get; set; }

        /// <summary>
        /// The public parameterless constructor lets the mapper create instances. No fields are
        /// initialised, so the Guids stay empty and the strings stay null.
        /// </summary>
        public InvoiceOverviewData()
        {
        }

        /// <summary>
        /// Determines whether two InvoiceOverviewData object have the same value.
        /// </summary>
        /// <param name="obj">The System.Object to compare to the current InvoiceOverviewData object</param>
        /// <returns>true if the value of the value parameter matches the value of the current InvoiceOverviewData object; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            // Equality compares the Id property only.
            if (ReferenceEquals(this, obj)) return true;
            if (obj == null || obj.GetType() != GetType()) return false;

            var invoiceOverviewData = (InvoiceOverviewData)obj;

            return Id == invoiceOverviewData.Id;
        }

        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// </summary>
        /// <returns>A hash code for the current InvoiceOverviewData object.</returns>
        public override int GetHashCode()
        {
            unchecked
            {
                var result = 57;
                // The hash is taken from InvoiceId, not from Id, which Equals compares. With
                // InvoiceId hash h, the result is 1539 * h, wrapping on overflow.
                result = 27 * result * InvoiceId.GetHashCode();
                return result;
            }
        }
    }
}
