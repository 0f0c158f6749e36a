using System.Runtime.Serialization;
using Selmevik.Billing.Core.DataLayer.Entities;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    /// <summary>
    /// Campaign limits.
    /// Holds limits that can be associated with campaigns.
    /// </summary>
    [DataContract]
    public class CampaignDiscountLimits : IBusinessObject<CampaignDiscountLimitsData>
    {
        /// <summary>
        /// Gets or sets a value indicating whether we use quantity limit.
        /// </summary>
        [DataMember]
        public bool UseQtyLimit { get; set; }

        /// <summary>
        /// Gets or sets QtyLimit.
        /// </summary>
        [DataMember]
        public decimal QtyLimit { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether we use amount limit.
        /// </summary>
        [DataMember]
        public bool UseAmountLimit { get; set; }

        /// <summary>
        /// Gets or sets AmountLimit.
        /// </summary>
        [DataMember]
        public decimal AmountLimit { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether we use total quantity limit.
        /// </summary>
        [DataMember]
        public bool UseTotalQtyLimit { get; set; }

        /// <summary>
        /// Gets or sets TotalQtyLimit.
        /// </summary>
        [DataMember]
        public decimal TotalQtyLimit { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether we use total amount limit.
        /// </summary>
        [DataMember]
        public bool UseTotalAmountLimit { get; set; }

        /// <summary>
        /// Gets or sets TotalAmountLimit.
        /// </summary>
        [DataMember]
        public decimal TotalAmountLimit { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether we use number of items to discount.
        /// </summary>
        [DataMember]
        public bool UseNumberOfItemsToDiscount { get; set; }

        /// <summary>
        /// Gets or sets NumberOfItemsToDiscount.
        /// </summary>
        [DataMember]
        public int NumberOfItemsToDiscount { get; set; }

        /// <summary>
        /// Gets or sets DataObject.
        /// </summary>
        public CampaignDiscountLimitsData DataObject
        {
            get
            {
                // Each limit travels together with its Use flag, and a limit value means nothing
                // unless the flag beside it is true; keep the two paired in all three copy
                // routines.
                var dataObject = new CampaignDiscountLimitsData
                {
                    QtyLimit = this.QtyLimit,
                    UseQtyLimit = this.UseQtyLimit,
                    AmountLimit = this.AmountLimit,
                    UseAmountLimit = this.UseAmountLimit,
                    TotalQtyLimit = this.TotalQtyLimit,
                    UseTotalQtyLimit = this.UseTotalQtyLimit,
                    TotalAmountLimit = this.TotalAmountLimit,
                    UseTotalAmountLimit = this.UseTotalAmountLimit,
                    UseNumberOfItemsToDiscount = this.UseNumberOfItemsToDiscount,
                    NumberOfItemsToDiscount = this.NumberOfItemsToDiscount
                };

                return dataObject;
            }

            set
            {
                // A null record leaves the current limits as they are.
                if (value == null)
                {
                    return;
                }

                this.QtyLimit = value.QtyLimit;
                this.UseQtyLimit = value.UseQtyLimit;
                this.AmountLimit = value.AmountLimit;
                this.UseAmountLimit = value.UseAmountLimit;
                this.TotalQtyLimit = value.TotalQtyLimit;
                this.UseTotalQtyLimit = value.UseTotalQtyLimit;
                this.TotalAmountLimit = value.TotalAmountLimit;
                this.UseTotalAmountLimit = value.UseTotalAmountLimit;
                this.UseNumberOfItemsToDiscount = value.UseNumberOfItemsToDiscount;
                this.NumberOfItemsToDiscount = value.NumberOfItemsToDiscount;
            }
        }

        /// <summary>
        /// This method fills datalayer object with sdk object data.
        /// </summary>
        /// <param name="dataObject">Datalayer object to update.</param>
        public void UpdateDataObject(CampaignDiscountLimitsData dataObject)
        {
            // This writes the same ten fields as the getter, so a field added to one place has to
            // be added in all three.
            dataObject.QtyLimit = this.QtyLimit;
            dataObject.UseQtyLimit = this.UseQtyLimit;
            dataObject.AmountLimit = this.AmountLimit;
            dataObject.UseAmountLimit = this.UseAmountLimit;
            dataObject.TotalQtyLimit = this.TotalQtyLimit;
            dataObject.UseTotalQtyLimit = this.UseTotalQtyLimit;
            dataObject.TotalAmountLimit = this.TotalAmountLimit;
            dataObject.UseTotalAmountLimit = this.UseTotalAmountLimit;
            dataObject.UseNumberOfItemsToDiscount = this.UseNumberOfItemsToDiscount;
            dataObject.NumberOfItemsToDiscount = this.NumberOfItemsToDiscount;
        }
    }
}
