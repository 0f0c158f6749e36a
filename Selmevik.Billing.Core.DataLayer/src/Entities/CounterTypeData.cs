using System;
using System.Collections.Generic;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// A usage counter attached to an item, priced through its list of ranges.
    /// </summary>
    public class CounterTypeData : IDataObject
    {
        public virtual Guid Id { get; set; }

        public virtual string CounterId { get; set; }

        public virtual ItemData Item { get; set; }

        public virtual string Name { get; set; }

        public virtual string Description { get; set; }

        public virtual decimal UnitValue { get; set; }

        public virtual string UnitName { get; set; }

        /// <summary>
        /// Nothing here initialises Ranges, so it is null on an instance built in code.
        /// </summary>
        public virtual IList<CounterRangeData> Ranges { get; set; }

        /// <summary>
        /// Check if two objects are equal
        /// </summary>
        /// <param name="obj">Object to check with other object</param>
        /// <returns>True/False</returns>
        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(this, obj)) return true;
            if (obj == null || obj.GetType() != this.GetType()) return false;
            CounterTypeData other = (CounterTypeData)obj;
            // Counter types compare by Id only. Two unsaved ones with an empty Id compare equal.
            return this.Id == other.Id;
        }

        /// <summary>
        /// Generates unique object hash id
        /// </summary>
        /// <returns>Hash of unique object identifier</returns>
        public override int GetHashCode()
        {
            int result = 57;
            // The hash is derived from Id alone, so it stays in step with Equals.
            result = 27 * result * (this.Id.GetHashCode());
            return result;
        }
    }
}
