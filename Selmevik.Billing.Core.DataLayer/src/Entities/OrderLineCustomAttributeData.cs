/*
 * Holds one named string attribute of an order line, numbered by ItemNo and linked back to its
 * OrderLine. The full constructor sets all four fields. The parameterless one used by NHibernate
 * passes zero, empty strings and a null order line, so a new instance has no owner until one is
 * set. Id is assigned only through its private setter and is the sole basis of equality and
 * hashing.
 */
using System;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    [Serializable]
    public class OrderLineCustomAttributeData : IDataObject
    {
        public OrderLineCustomAttributeData() : this(0, string.Empty, string.Empty, null)
        {
            // NHibernate constructor
        }

        public OrderLineCustomAttributeData(int itemNo, string name, string value, OrderLineData orderLineData)
        {
            ItemNo = itemNo;
            Name = name;
            Value = value;
            OrderLine = orderLineData;
        }

        public virtual Guid Id { get; private set; }

        public virtual int ItemNo { get; set; }

        public virtual string Name { get; set; }

        public virtual string Value { get; set; }

        public virtual OrderLineData OrderLine { get; set; }

        #region Object overrided methods

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
                return true;

            if (obj == null || obj.GetType() != GetType())
                return false;

            var other = (OrderLineCustomAttributeData)obj;
            return Id == other.Id;
        }

        public override int GetHashCode()
        {
            var hash = 57;
            hash = (27 * hash) * Id.GetHashCode();

            return hash;
        }
        #endregion

    }
}
