using System;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// Class that represents entity for Order custom attributes.
    /// </summary>
    [Serializable]
    public class OrderCustomAttributeData : IDataObject
    {
        /// <summary>
        /// Order custom attribute unique identifier.
        /// </summary>
        public virtual Guid Id { get; private set; }

        /// <summary>
        /// Reference to Order object who owns this custom attribute.
        /// </summary>
        public virtual OrderData Order { get; set; }

        /// <summary>
        /// Position of Order Item to which custom attributes belongs.
        /// </summary>
        public virtual int ItemNo { get; set; }

        /// <summary>
        /// Order custom attribute name.
        /// </summary>
        public virtual string Name { get; set; }

        /// <summary>
        /// Order custom attribute value.
        /// </summary>
        public virtual string Value { get; set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        public OrderCustomAttributeData() : this(0, string.Empty, string.Empty, null)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="itemNo">Position of Order Item to which custom attributes belongs.</param>
        /// <param name="name">Order custom attribute name.</param>
        /// <param name="value">Order custom attribute value.</param>
        /// <param name="orderData">Reference to Order object who owns this custom attribute.</param>
        public OrderCustomAttributeData(int itemNo, string name, string value, OrderData orderData)
        {
            // The default constructor leaves ItemNo 0, Name and Value empty, and no owning Order.
            ItemNo = itemNo;
            Name = name;
            Value = value;
            Order = orderData;
        }

        /// <summary>
        /// Method for comparing two order custom attribute instances.
        /// </summary>
        /// <param name="obj">Other order custom attribute instance.</param>
        /// <returns>True if instances have same Id, False otherwise.</returns>
        public override bool Equals(object obj)
        {
            // Reference check first, then an exact runtime type match. Different runtime types
            // never compare equal.
            if (this == obj) return true;
            if (obj == null || obj.GetType() != GetType()) return false;


            var t = (OrderCustomAttributeData)obj;

            // Only Id is compared. Two attributes with the same ItemNo, Name and Value but
            // different Ids are not equal.
            return (Id == t.Id);
        }

        /// <summary>
        /// Method for computing order custom attribute instance hash code.
        /// </summary>
        /// <returns>Instance hash code.</returns>    
        public override int GetHashCode()
        {
            var result = 57;
            // The hash is 1539 (27 * 57) times the Id's hash, wrapping on overflow. Equal Ids
            // always give equal hashes, as Equals requires.
            result = (27 * result) * Id.GetHashCode();

            return result;
        }
    }
}
