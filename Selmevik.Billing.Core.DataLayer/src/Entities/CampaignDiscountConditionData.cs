/*
 * Links a campaign discount to one condition, naming the condition handler as a string and
 * carrying the condition's parameters as a child list. Equality and hashing depend only on Id.
 */
using System;
using System.Collections.Generic;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// Implemented CampaignDiscountConditionData -> class holds the details about campaign discount condition.
    /// </summary>
    [Serializable]
    public class CampaignDiscountConditionData : IDataObject
    {
        public virtual Guid Id { get; set; }

        public virtual CampaignDiscountData CampaignDiscount { get; set; }

        /// <summary>
        /// Kept as free text; this class applies no validation to it.
        /// </summary>
        public virtual string CampaignConditionHandler { get; set; }

        public virtual IList<CampaignDiscountConditionParamData> CampaignDiscountConditionParams { get; set; }

        #region Object overrided methods

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
                return true;

            if (obj == null || obj.GetType() != GetType())
                return false;

            var other = (CampaignDiscountConditionData)obj;
            return Id == other.Id;
        }

        public override int GetHashCode()
        {
            var hash = 57;
            // With the seed 57, the factor is 27 * 57 = 1539, applied to the Id hash with
            // unchecked wraparound.
            hash = (27 * hash) * Id.GetHashCode();

            return hash;
        }
        #endregion
    }
}
