/*
 * Stores one numbered name/value attribute attached to a credited invoice line, with a reference
 * back to that line. Id has a private setter that nothing in the class assigns, so callers cannot
 * choose it. Equals and GetHashCode compare only Id and require the exact same runtime type.
 */
using System;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// CreditedInvoiceLineCustomAttributeData
    /// </summary>
    [Serializable]
    public class CreditedInvoiceLineCustomAttributeData : IDataObject
    {
        /// <summary>
        /// Starts with item number 0, an empty name and value, and no owning line.
        /// </summary>
        public CreditedInvoiceLineCustomAttributeData()
            : this(0, string.Empty, string.Empty, null)
        {
        }

        public CreditedInvoiceLineCustomAttributeData(int itemNo, string name, string value, CreditedInvoiceLineData invoiceLineData)
        {
            this.ItemNo = itemNo;
            this.Name = name;
            this.Value = value;
            // Stores only this side of the link; the given line is not changed here.
            this.InvoiceLine = invoiceLineData;
        }

        public virtual Guid Id { get; private set; }
        public virtual int ItemNo { get; set; }
        public virtual string Name { get; set; }
        public virtual string Value { get; set; }
        public virtual CreditedInvoiceLineData InvoiceLine { get; set; }

        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }

            if (obj == null || obj.GetType() != this.GetType())
            {
                return false;
            }

            CreditedInvoiceLineCustomAttributeData castObject = (CreditedInvoiceLineCustomAttributeData)obj;
            return (this.Id == castObject.Id);
        }

        public override int GetHashCode()
        {
            int hashCode = 57;
            // Multiplies the Id hash by 1539, so equal Ids always produce equal codes.
            hashCode = 27 * hashCode * this.Id.GetHashCode();
            return hashCode;
        }
    }
}
