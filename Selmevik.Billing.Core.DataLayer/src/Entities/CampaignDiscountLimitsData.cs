/*
 * Holds a campaign discount's limit settings as pairs of a Use flag and a value: per quantity, per
 * amount, total quantity, total amount and number of items to discount.
 */
using System;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// Entity class for campaign discount limits table.
    /// </summary>
    [Serializable]
    public class CampaignDiscountLimitsData : IDataObject
    {
        /// <summary>
        /// Each value sits beside its flag; with no constructor, a new instance starts with every
        /// flag false and every value zero.
        /// </summary>
        public virtual bool UseQtyLimit { get; set; }
        public virtual decimal QtyLimit { get; set; }

        public virtual bool UseAmountLimit { get; set; }
        public virtual decimal AmountLimit { get; set; }

        public virtual bool UseTotalQtyLimit { get; set; }
        public virtual decimal TotalQtyLimit { get; set; }

        public virtual bool UseTotalAmountLimit { get; set; }
        public virtual decimal TotalAmountLimit { get; set; }

        public virtual bool UseNumberOfItemsToDiscount { get; set; }
        public virtual int NumberOfItemsToDiscount { get; set; }
    }
}
