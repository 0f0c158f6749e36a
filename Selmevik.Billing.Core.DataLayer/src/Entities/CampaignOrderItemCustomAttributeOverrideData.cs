using System;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// class that based on the campaign and order item number overrides
    /// or adds aditional custom attributes to that order item.
    /// </summary>
    [Serializable]
    public class CampaignOrderItemCustomAttributeOverrideData : IDataObject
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
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        public virtual string Value { get; set; }

        /// <summary>
        /// Gets or sets the item number.
        /// </summary>
        /// <value>The item number.</value>
        public virtual string ItemNumber { get; set; }

        /// <summary>
        /// Gets or sets the campaign.
        /// </summary>
        /// <value>The campaign.</value>
        public virtual CampaignData Campaign { get; set; }

        /// <summary>
        /// Determines whether two objects have the same value.
        /// </summary>
        /// <param name="obj">The System.Object to compare to the current object</param>
        /// <returns>true if the value of the value parameter matches the value of the current object; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            // Overrides are compared by Id only. Two rows with the same campaign, item number and
            // name but different Ids are unequal.
            if (ReferenceEquals(this, obj)) return true;
            // A different runtime type always yields false.
            if (obj == null || obj.GetType() != GetType()) return false;

            var campaignOrderItemCustomAttributeOverrideData = (CampaignOrderItemCustomAttributeOverrideData)obj;

            // Instances that still hold Guid.Empty compare as equal.
            return Id == campaignOrderItemCustomAttributeOverrideData.Id;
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
