using System;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// Class which models an invoice custom attribute
    /// </summary>
    [Serializable]
    public class InvoiceCustomAttributeData : IDataObject
    {
        /// <summary>
        /// Initializes a new instance of the InvoiceCustomAttributeData class
        /// </summary>
        public InvoiceCustomAttributeData() : this(0, string.Empty, string.Empty, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the InvoiceCustomAttributeData class.
        /// </summary>
        /// <param name="itemNo">Item number</param>
        /// <param name="name">Name</param>
        /// <param name="value">Value</param>
        /// <param name="payment">Related invoice</param>
        public InvoiceCustomAttributeData(int itemNo, string name, string value, InvoiceData payment)
        {
            // The parameterless constructor passes a null invoice. The parameter named payment is
            // stored as the owning Invoice.
            ItemNo = itemNo;
            Name = name;
            Value = value;
            Invoice = payment;
        }

        /// <summary>
        /// Gets invoice-custom-attribute identifier
        /// </summary>
        public virtual Guid Id { get; private set; }

        /// <summary>
        /// Gets or sets  invoice-custom-attribute-Item-No
        /// </summary>
        /// <value>The item no.</value>
        public virtual int ItemNo { get; set; }

        /// <summary>
        /// Gets or sets invoice-custom-attribute-name
        /// </summary>
        public virtual string Name { get; set; }

        /// <summary>
        /// Gets or sets invoice-custom-attribute-value
        /// </summary>
        public virtual string Value { get; set; }

        /// <summary>
        /// Gets or sets the invoice reference
        /// </summary>
        public virtual InvoiceData Invoice { get; set; }

        /// <summary>
        /// Determines whether two InvoiceCustomAttributeData object have the same value.
        /// </summary>
        /// <param name="obj">The System.Object to compare to the current InvoiceCustomAttributeData object</param>
        /// <returns>true if the value of the value parameter matches the value of the current InvoiceCustomAttributeData object; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            // Equality depends on Id alone. Name, Value and ItemNo do not take part.
            if (ReferenceEquals(this, obj)) return true;
            // A different runtime type always yields false.
            if (obj == null || obj.GetType() != GetType()) return false;

            var invoiceCustomAttributeData = (InvoiceCustomAttributeData)obj;

            // Unsaved attributes share Guid.Empty and so compare as equal.
            return Id == invoiceCustomAttributeData.Id;
        }

        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// </summary>
        /// <returns>A hash code for the current InvoiceCustomAttributeData object.</returns>
        public override int GetHashCode()
        {
            unchecked
            {
                var result = 57;
                // The result is 1539 times the Guid hash, wrapping on overflow.
                result = 27 * result * Id.GetHashCode();
                return result;
            }
        }
    }
}
