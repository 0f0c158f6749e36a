/*
 * Represents one line of an order: item details, price, discount, quantity, the subscription, and
 * child lists of custom attributes and taxes. A backing field keeps the prorate coefficient, which
 * the constructor sets to 1. Equality and hashing use only Id, which has a private setter.
 */
using System;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    [Serializable]
    public class OrderLineData : IDataObject
    {
        private decimal prorateCoeficient;

        public OrderLineData()
        {
            // Starts at 1, not decimal's default of 0, and keeps that value until
            // ProrateCoeficient is assigned.
            prorateCoeficient = new decimal(1);
            // NHibernate constructor
        }

        public virtual Guid Id { get; private set; }

        public virtual OrderData Order { get; set; }

        public virtual string Description { get; set; }

        public virtual Guid ItemId { get; set; }

        public virtual int ItemNo { get; set; }

        public virtual string ItemName { get; set; }

        public virtual string ItemNumber { get; set; }

        public virtual string ItemExternalId { get; set; }

        public virtual decimal Price { get; set; }

        public virtual decimal Discount { get; set; }

        public virtual decimal Quantity { get; set; }

        public virtual Guid SubscriptionId { get; set; }

        /// <summary>
        /// No constructor sets CustomAttributes or Taxes, so both stay null until they are assigned
        /// or loaded.
        /// </summary>
        public virtual System.Collections.Generic.IList<OrderLineCustomAttributeData> CustomAttributes { get; set; }

        public virtual System.Collections.Generic.IList<OrderLineTaxData> Taxes { get; set; }

        public virtual decimal ProrateCoeficient
        {
            get { return prorateCoeficient; } set { prorateCoeficient = value; }
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
                return true;

            if (obj == null || obj.GetType() != GetType())
                return false;

            var other = (OrderLineData)obj;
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
