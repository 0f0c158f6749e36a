using System;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// CampaignOrderCustomAttributeOverrideData
    /// </summary>
    [Serializable]
    public class CampaignOrderCustomAttributeOverrideData : IDataObject
    {
        /// <summary>
        /// Each override is a name and value pair that belongs to one campaign.
        /// </summary>
        public virtual Guid Id { get; set; }
        public virtual string Name { get; set; }
        public virtual string Value { get; set; }
        public virtual CampaignData Campaign { get; set; }

        /// <summary>
        /// Check if two objects are equal
        /// </summary>
        /// <param name="obj">Object to check with other objecty</param>
        /// <returns>True/False</returns>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            if (obj == null || obj.GetType() != GetType()) return false;
            CampaignOrderCustomAttributeOverrideData other = (CampaignOrderCustomAttributeOverrideData)obj;
            // Overrides compare by Id alone, so any two with an empty Id compare equal.
            return this.Id == other.Id;
        }

        /// <summary>
        /// Generates unique object hash id
        /// </summary>
        /// <returns>Hash of unique object identifier</returns>
        public override int GetHashCode()
        {
            int result = 57;
            result = 27 * result * (this.Id.GetHashCode());
            return result;
        }
    }
}
