using System;
using System.Collections.Generic;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// Class which represents a counter range.
    /// </summary>
    public class CounterRangeData : IDataObject
    {
        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>The id.</value>
        public virtual Guid Id { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public virtual string Name { get; set; }

        /// <summary>
        /// Gets or sets the type of the counter.
        /// </summary>
        /// <value>The type of the counter.</value>
        public virtual CounterTypeData CounterType { get; set; }

        /// <summary>
        /// Gets or sets the lower margin.
        /// </summary>
        /// <value>The lower margin.</value>
        public virtual decimal LowerMargin { get; set; }

        /// <summary>
        /// Gets or sets the upper margin.
        /// </summary>
        /// <value>The upper margin.</value>
        public virtual decimal UpperMargin { get; set; }

        /// <summary>
        /// Gets or sets the prices.
        /// </summary>
        /// <value>The prices.</value>
        public virtual IList<CounterRangePriceData> Prices { get; set; }
        
        /// <summary>
        /// Determines whether two objects have the same value.
        /// </summary>
        /// <param name="obj">The System.Object to compare to the current object</param>
        /// <returns>true if the value of the value parameter matches the value of the current object; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            // Ranges are compared by Id only. The margins and Prices do not affect equality.
            if (ReferenceEquals(this, obj)) return true;
            // A different runtime type always yields false.
            if (obj == null || obj.GetType() != GetType()) return false;

            var counterRangeData = (CounterRangeData)obj;

            // Ranges that still hold Guid.Empty compare as equal.
            return Id == counterRangeData.Id;
        }

        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// </summary>
        /// <returns>A hash code for the current object.</returns>
        public override int GetHashCode()
        {
            unchecked
            {
                var result = 57;
                // The result is 1539 times the Guid hash, wrapping on overflow.
                result = 27 * result * Id.GetHashCode();
                return result;
            }
        }
    }
}
