/*
 * Describes one tax applied to a credited invoice line: its name, percentage, whether it applies
 * to the invoice amount only, and the owning line. Identity is Id alone, through Equals and
 * GetHashCode, with an exact runtime-type check.
 */
using System;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// InvoiceLine Tax Data
    /// </summary>
    [Serializable]
    public class CreditedInvoiceLineTaxData : IDataObject
    {
        /// <summary>
        /// Creates a tax with Percent 0; Name stays null and ApplyToInvoiceAmountOnly false.
        /// </summary>
        public CreditedInvoiceLineTaxData()
            : this(0)
        {
        }

        public CreditedInvoiceLineTaxData(decimal value)
        {
            // Only Percent is set here, and it is stored as given, with no range check.
            this.Percent = value;
        }

        public virtual Guid Id { get; set; }
        public virtual string Name { get; set; }
        public virtual decimal Percent { get; set; }
        public virtual bool ApplyToInvoiceAmountOnly { get; set; }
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

            CreditedInvoiceLineTaxData castObject = (CreditedInvoiceLineTaxData)obj;
            return (this.Id == castObject.Id);
        }

        public override int GetHashCode()
        {
            int hashCode = 57;
            hashCode = 27 * hashCode * this.Id.GetHashCode();
            return hashCode;
        }
    }
}
