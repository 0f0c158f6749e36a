/*
 * Links a parent item to a child item with a quantity, one edge of an item composition. The
 * parameterless constructor starts Quantity at 0.0. Id has a private setter, so outside this class
 * only a reflection-based mapper such as NHibernate can assign it.
 */
using System;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    [Serializable]
    public class ItemRelationData : IDataObject
    {
        public ItemRelationData() : this(0.0)
        {
            // NHibernate constructor
        }

        public ItemRelationData(double quantity)
        {
            Quantity = quantity;
        }

        public virtual ItemData ParentItem { get; set; }

        public virtual ItemData ChildItem { get; set; }

        public virtual double Quantity { get; set; }

        public virtual Guid Id { get; private set; }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
                return true;

            if (obj == null || obj.GetType() != GetType())
                return false;

            var other = (ItemRelationData)obj;
            // Equality ignores ParentItem, ChildItem and Quantity.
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
