using System;
using System.Collections.Generic;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// Entity class for campaign discount table.
    /// </summary>
    [Serializable]
    public class CampaignDiscountData : IDataObject
    {
        /// <summary>
        /// Campaign discount Id.
        /// </summary>
        public virtual Guid Id { get; set; }

        /// <summary>
        /// Campaign.
        /// </summary>
        public virtual CampaignData Campaign { get; set; }

        /// <summary>
        /// The amount of a single discount before VAT.
        /// </summary>
        public virtual decimal DiscountAmount { get; set; }

        /// <summary>
        /// The currency code of the discount amount.
        /// </summary>
        public virtual string CurrencyCode { get; set; }

        /// <summary>
        /// The percentage of a single discount.
        /// </summary>
        public virtual decimal DiscountPercentage { get; set; }

        /// <summary>
        /// When multiple discounts apply the higher prio one is shown to the customer. Higher priority has higher number.
        /// </summary>
        public virtual int Priority { get; set; }

        /// <summary>
        /// 0 - Not Sorted; 1 - From High to Low( DiscountAmount is in a sense the price of objects that recieve the discount! ); 2 - From Low to High( DiscountAmount is in a sence the price of objects that recieve the discount! )
        /// </summary>
        public virtual int SortByPrice { get; set; }

        /// <summary>
        /// When set, only this discount listed in the respected campaign should apply. The campaign is used only as a container for discounts, ie. no campaign validity data should apply.
        /// </summary>
        public virtual bool IsExclusive { get; set; }

        /// <summary>
        /// Distributed limits configuration.
        /// </summary>
        public virtual CampaignDiscountLimitsData Limits { get; set; }

        /// <summary>
        /// A list of conditions, where all conditions in the list are treated as "AND".
        /// </summary>
        public virtual IList<CampaignDiscountConditionData> CampaignDiscountConditions { get; set; }

        /// <summary>
        /// Item affected by discount.
        /// </summary>
        public virtual IList<CampaignDiscountItemData> CampaignDiscountItems { get; set; }

        /// <summary>
        /// Method for comparing two campaign instances.
        /// </summary>
        /// <param name="obj">Other campaign instance.</param>
        /// <returns>True if instances have same Id, False otherwise.</returns>
        public override bool Equals(object obj)
        {
            // Reference check first, then an exact runtime type match. Different runtime types
            // never compare equal, whatever their Ids.
            if (this == obj) return true;
            if (obj == null || obj.GetType() != GetType()) return false;

            var t = (CampaignDiscountData)obj;

            // Equality ignores amounts, percentage, priority, limits and conditions. Two discounts
            // with the same Id are equal even if they hold different values.
            return Id == t.Id;
        }

        /// <summary>
        /// Method for computing campaign instance hash code.
        /// </summary>
        /// <returns>Instance hash code.</returns>
        public override int GetHashCode()
        {
            var result = 57;
            // 27 * 57 = 1539, so the hash is 1539 times the Id's hash, wrapping on overflow. Id is
            // publicly settable, so it must not change while the instance sits in a hash-based
            // collection.
            result = (27 * result) * Id.GetHashCode();

            return result;
        }
    }
}
