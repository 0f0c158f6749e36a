using System;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// Class that represents an invoice line custom attribute
    /// </summary>
    [Serializable]
    public class InvoiceLineCustomAttributeData : IDataObject
    {
        /// <summary>
        /// Initializes a new instance of the InvoiceLineCustomAttributeData class.
        /// </summary>
        public InvoiceLineCustomAttributeData() : this(0, string.Empty, string.Empty, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the InvoiceLineCustomAttributeData class.
        /// </summary>
        /// <param name="itemNo">Item number</param>
        /// <param name="name">Name</param>
        /// <param name="value">Value</param>
        /// <param name="invoiceLineData">Related invoice line</param>
        public InvoiceLineCustomAttributeData(int itemNo, string name, string value, InvoiceLineData invoiceLineData)
        {
            // The parameterless constructor passes ItemNo zero, empty strings and a null invoice
            // line. The parent line must be set before the attribute is tied to a line.
            ItemNo = itemNo;
            Name = name;
            Value = value;
            InvoiceLine = invoiceLineData;
        }

        /// <summary>
        /// invoice-line-custom-attribute identifier Id
        /// </summary>
        public virtual Guid Id { get; private set; }

        /// <summary>
        /// invoice-line-custom-attribute item number
        /// </summary>
        public virtual int ItemNo { get; set; }

        /// <summary>
        /// invoice-line-custom-attribute name
        /// </summary>
        public virtual string Name { get; set; }

        /// <summary>
        /// invoice-line-custom-attribute value
        /// </summary>
        public virtual string Value{ get; set; }

        /// <summary>
        /// invoice-line reference
        /// </summary>
        public virtual InvoiceLineData InvoiceLine { get; set; }

        /// <summary>
        /// Determines whether two InvoiceLineCustomAttributeData object have the same value.
        /// </summary>
        /// <param name="obj">The System.Object to compare to the current InvoiceLineCustomAttributeData object</param>
        /// <returns>true if the value of the value parameter matches the value of the current InvoiceLineCustomAttributeData object; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            // Equality depends on Id alone. The private setter means Id is only filled in when the
            // attribute is loaded.
            if (ReferenceEquals(this, obj)) return true;
            // A different runtime type always yields false.
            if (obj == null || obj.GetType() != GetType()) return false;

            var invoiceLineCustomAttributeData = (InvoiceLineCustomAttributeData)obj;

            // Unsaved attributes all hold Guid.Empty and therefore compare as equal.
            return Id == invoiceLineCustomAttributeData.Id;
        }

        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// </summary>
        /// <returns>A hash code for the current InvoiceLineCustomAttributeData object.</returns>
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
