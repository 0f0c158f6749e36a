/*
 * Describes one tax on an invoice line: its name, its percent and whether it applies to the
 * invoice amount only. The parameterless constructor, used by NHibernate, delegates with zero, so
 * Percent starts at 0 unless the mapper or a caller sets it. Equality and hashing use Id alone.
 */
using System;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    [Serializable]
    public class InvoiceLineTaxData : IDataObject
    {
        public InvoiceLineTaxData() : this(new decimal(0))
        {
            // NHibernate constructor
        }

        public InvoiceLineTaxData(decimal value)
        {
            Percent = value;
        }

        public virtual Guid Id { get; set; }

        public virtual string Name { get; set; }

        public virtual decimal Percent { get; set; }

        public virtual bool ApplyToInvoiceAmountOnly { get; set; }

        public virtual InvoiceLineData InvoiceLine { get; set; }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
                return true;

            if (obj == null || obj.GetType() != GetType())
                return false;

            var other = (InvoiceLineTaxData)obj;
            return Id == other.Id;
        }

        public override int GetHashCode()
        {
            var hash = 57;
            hash = (27 * hash) * Id.GetHashCode();

            return hash;
        }
    }
}
