/*
 * Invoice line that keeps a snapshot of the billed item (id, number, name, external id, renewal
 * settings) with its price, discount and quantity, and links to its invoice, custom attributes,
 * taxes and usage records. The full constructor copies every argument and stamps both timestamps,
 * and the parameterless one supplies defaults. Two lines are equal only when they share runtime
 * type and Id.
 */
using System;
using System.Collections.Generic;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    [Serializable]
    public class InvoiceLineData : IDataObject
    {
        /// <summary>
        /// Chains with an empty description, ItemNo 1, Guid.Empty item id, no recurrence, and zero
        /// price, discount and quantity. CustomAttributes, Taxes and Usages stay null until
        /// assigned.
        /// </summary>
        public InvoiceLineData()
            : this(string.Empty, 1, Guid.Empty, string.Empty, string.Empty, string.Empty, false, 0, string.Empty, 0, 0, 0)
        {
        }

        public InvoiceLineData(string description, int itemNo, Guid itemId, string itemName, string itemNumber, string itemExternalId, bool recurring, int renewalPeriod, string renewalPeriodUnit, decimal price, decimal discount, decimal quantity)
        {
            // DateTime.Now is read twice in local time, so CreatedTime and LastChangeTime can
            // differ by a few ticks.
            CreatedTime = DateTime.Now;
            LastChangeTime = DateTime.Now;
            Description = description;
            ItemId = itemId;
            ItemNo = itemNo;
            ItemName = itemName;
            ItemNumber = itemNumber;
            ItemExternalId = itemExternalId;
            Recurring = recurring;
            RenewalPeriod = renewalPeriod;
            RenewalPeriodUnit = renewalPeriodUnit;
            Price = price;
            Discount = discount;
            Quantity = quantity;
        }

        public virtual Guid Id { get; private set; }
        public virtual DateTime CreatedTime { get; set; }
        public virtual DateTime LastChangeTime { get; set; }
        public virtual string Description { get; set; }
        public virtual bool IsPercentage { get; set; }
        public virtual Guid ItemId { get; set; }
        public virtual int ItemNo { get; set; }
        public virtual string ItemName { get; set; }
        public virtual string ItemNumber { get; set; }
        public virtual string ItemExternalId { get; set; }
        public virtual bool Recurring { get; set; }
        public virtual int RenewalPeriod { get; set; }
        public virtual string RenewalPeriodUnit { get; set; }
        public virtual decimal Price { get; set; }
        public virtual decimal Discount { get; set; }
        public virtual decimal Quantity { get; set; }
        public virtual InvoiceData Invoice { get; set; }
        public virtual IList<InvoiceLineCustomAttributeData> CustomAttributes { get; set; }
        public virtual IList<InvoiceLineTaxData> Taxes { get; set; }
        public virtual bool IsProRated { get; set; }
        public virtual IList<InvoiceLineItemUsageData> Usages { get; set; }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            if (obj == null || obj.GetType() != this.GetType()) return false;
            InvoiceLineData other = (InvoiceLineData)obj;
            return this.Id == other.Id;
        }

        /// <summary>
        /// The hash is 1539 times Id.GetHashCode() and wraps on overflow in the default unchecked
        /// context. For example, a Guid hash of 2 gives 3078, and equal Ids always give equal
        /// hashes, as Equals requires.
        /// </summary>
        public override int GetHashCode()
        {
            int result = 57;
            result = 27 * result * (this.Id.GetHashCode());
            return result;
        }
    }
}
