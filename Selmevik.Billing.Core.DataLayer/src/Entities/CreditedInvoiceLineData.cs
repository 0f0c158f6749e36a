/*
 * Credited invoice line that derives from InvoiceLineData but redeclares most of its members with
 * new, which gives them separate storage, and adds a Credit amount. Invoice, CustomAttributes and
 * Taxes are narrowed to credited-invoice types. Equality and hashing follow the Id declared here,
 * not the base Id.
 */
using System;
using System.Collections.Generic;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    [Serializable]
    public class CreditedInvoiceLineData : InvoiceLineData, IDataObject
    {
        #region IDataObject members

        /// <summary>
        /// new hides the base property rather than overriding it, so a CreditedInvoiceLineData used
        /// through an InvoiceLineData reference reads and writes the base copy of each of these
        /// values.
        /// </summary>
        public new virtual Guid Id { get; private set; }
        public new virtual DateTime CreatedTime { get; set; }
        public new virtual DateTime LastChangeTime { get; set; }
        public new virtual string Description { get; set; }
        public new virtual Guid ItemId { get; set; }
        public new virtual int ItemNo { get; set; }
        public new virtual string ItemName { get; set; }
        public new virtual string ItemNumber { get; set; }
        public new virtual string ItemExternalId { get; set; }
        public new virtual bool Recurring { get; set; }
        public new virtual int RenewalPeriod { get; set; }
        public new virtual string RenewalPeriodUnit { get; set; }
        public new virtual decimal Quantity { get; set; }

        #endregion

        public new virtual decimal Discount { get; set; }
        public new virtual decimal Price { get; set; }
        public virtual decimal Credit { get; set; }
        public new virtual CreditedInvoiceData Invoice { get; set; }
        public new virtual IList<CreditedInvoiceLineCustomAttributeData> CustomAttributes { get; set; }
        public new virtual IList<CreditedInvoiceLineTaxData> Taxes { get; set; }

        /// <summary>
        /// base() first fills the base-class copies (ItemNo 1, zero Quantity and so on). The hidden
        /// properties here keep their defaults, apart from the two timestamps set below.
        /// </summary>
        public CreditedInvoiceLineData() : base()
        {
            CreatedTime = DateTime.Now;
            LastChangeTime = DateTime.Now;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            if (obj == null || obj.GetType() != GetType()) return false;
            CreditedInvoiceLineData other = (CreditedInvoiceLineData)obj;
            return Id == other.Id;
        }

        public override int GetHashCode()
        {
            int result = 57;
            result = 27 * result * Id.GetHashCode();
            return result;
        }
    }
}
