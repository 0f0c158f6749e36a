using System;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// CampaignDiscountItemData
    /// </summary>
    [Serializable]
    public class CampaignDiscountItemData : IDataObject
    {
        public virtual Guid Id { get; set; }
        public virtual CampaignDiscountData CampaignDiscount { get; set; }
        /// <summary>
        /// The item is referenced by its ItemNumber string, not by an ItemData link.
        /// </summary>
        public virtual string ItemNumber { get; set; }
        /// <summary>
        /// The item holds both a percentage and an amount, and this class sets no rule for which
        /// one applies.
        /// </summary>
        public virtual decimal DiscountPercentage { get; set; }
        public virtual decimal DiscountAmount { get; set; }
        public virtual string CurrencyCode { get; set; }
        public virtual string ItemToMap { get; set; }
        public virtual string DiscountConditionHandler { get; set; }

        /// <summary>
        /// Check if two objects are equal
        /// </summary>
        /// <param name="obj">Object to check with other object</param>
        /// <returns>True/False</returns>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            if (obj == null || obj.GetType() != GetType()) return false;
            CampaignDiscountItemData other = (CampaignDiscountItemData)obj;
            // Discount items compare by Id alone, so unsaved items with an empty Id compare equal.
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
