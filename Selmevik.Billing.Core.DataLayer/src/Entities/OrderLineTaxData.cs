using System;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// Entity class for taxes listed in OrderLines table.
    /// </summary>
    [Serializable]
    public class OrderLineTaxData : IDataObject
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public OrderLineTaxData() : this(0) { }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="value">Line tax value.</param>
        public OrderLineTaxData(decimal value)
        {
            // The constructor argument is the tax percentage, and the default constructor passes
            // 0. Name stays null and OrderLine stays unset until they are assigned.
            Percent = value;
        }

        /// <summary>
        /// Order line tax unique identifier.
        /// </summary>
        public virtual Guid Id { get; private set; }

        /// <summary>
        /// Tax name.
        /// </summary>
        public virtual string Name { get; set; }

        /// <summary>
        /// Tax percent value.
        /// </summary>
        public virtual decimal Percent { get; set; }

        /// <summary>
        /// Doesn't add tax on setup fee.
        /// </summary>
        public virtual bool ApplyToAmountOnly { get; set; }

        /// <summary>
        /// Order line to which tax belongs.
        /// </summary>
        public virtual OrderLineData OrderLine { get; set; }

        /// <summary>
        /// Method for comparing two taxes instances.
        /// </summary>
        /// <param name="obj">Other tax instance.</param>
        /// <returns>True if instances have same Id, False otherwise.</returns>  
        public override bool Equals(object obj)
        {
            // Reference check first, then an exact runtime type match. Percent, Name and OrderLine
            // are ignored for equality.
            if (this == obj) return true;
            if (obj == null || obj.GetType() != GetType()) return false;

            var t = (OrderLineTaxData)obj;

            return (Id == t.Id);
        }

        /// <summary>
        /// Methos for computing tax instance hash code.
        /// </summary>
        /// <returns>Instance hash code.</returns>         
        public override int GetHashCode()
        {
            var result = 57;
            // The hash is 1539 (27 * 57) times the Id's hash, wrapping on overflow. Equal Ids give
            // equal hashes, matching Equals.
            result = (27 * result) * Id.GetHashCode();

            return result;
        }
    }
}
