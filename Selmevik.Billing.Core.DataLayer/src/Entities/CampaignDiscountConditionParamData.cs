using System;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// Represents a campaign discount condition.
    /// </summary>
    [Serializable]
    public class CampaignDiscountConditionParamData : IDataObject
    {
        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>The id.</value>
        public virtual Guid Id{ get; set; }

        /// <summary>
        /// Gets or sets the campaign discount condition.
        /// </summary>
        /// <value>The campaign discount condition.</value>
        public virtual CampaignDiscountConditionData CampaignDiscountCondition { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public virtual string Name { get; set; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        public virtual string Value { get; set; }

        /// <summary>
        /// Determines whether two objects have the same value.
        /// </summary>
        /// <param name="obj">The actual object</param>
        /// <returns>true if the value of the value parameter matches the value of the current object; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            // Condition parameters are compared by Id only, not by name and value.
            if (ReferenceEquals(this, obj)) return true;
            // A different runtime type always yields false.
            if (obj == null || obj.GetType() != GetType()) return false;

            var campaignDiscountConditionParamData = (CampaignDiscountConditionParamData)obj;

            // Parameters that still hold Guid.Empty compare as equal.
            return Id == campaignDiscountConditionParamData.Id;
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
