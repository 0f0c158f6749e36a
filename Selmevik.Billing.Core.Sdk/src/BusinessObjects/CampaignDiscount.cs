/*
 * Maps a campaign discount between its serialisable business form and its data-layer entity, in
 * both directions. The DataObject getter builds a fresh data graph, converting Limits and each
 * condition and item through their own DataObject properties and linking every child back to the
 * new parent. The setter does the reverse, replacing Limits and both lists with new wrappers that
 * point back to this instance. UpdateDataObject instead writes into an existing entity and keeps
 * its collection instances. The getter and UpdateDataObject both read Limits.DataObject, so they
 * rely on Limits staying non-null, which the constructor and the setter ensure unless a caller
 * assigns null later.
 */
namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    using System.Collections.Generic;
    using System.Linq;
    using System;
    using System.Runtime.Serialization;

    using DataLayer = Selmevik.Billing.Core.DataLayer.Entities;

    /// <summary>
    /// Business-layer view of CampaignDiscountData. Campaign and Id are not carried into data
    /// objects built here.
    /// </summary>
    [DataContract]
    public class CampaignDiscount : IBusinessObject<Selmevik.Billing.Core.DataLayer.Entities.CampaignDiscountData>
    {
        public CampaignDiscount()
            : base()
        {
            // Limits and both lists start non-null because the getter reads Limits.DataObject
            // without a check.
            this.Limits = new Sdk.BusinessObjects.CampaignDiscountLimits();
            this.CampaignDiscountConditions = new List<Sdk.BusinessObjects.CampaignDiscountCondition>();
            this.CampaignDiscountItems = new List<Sdk.BusinessObjects.CampaignDiscountItem>();
        }
        
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>
        /// No code here reads or writes Campaign, so filling this object from a data object leaves
        /// whatever Campaign it held before.
        /// </summary>
        [DataMember]
        public Campaign Campaign { get; set; }

        [DataMember]
        public decimal DiscountAmount { get; set; }

        [DataMember]
        public string CurrencyCode { get; set; }

        [DataMember]
        public decimal DiscountPercentage { get; set; }

        [DataMember]
        public int Priority { get; set; }

        [DataMember]
        public int SortByPrice { get; set; }

        [DataMember]
        public bool IsExclusive { get; set; }

        [DataMember]
        public CampaignDiscountLimits Limits { get; set; }

        [DataMember]
        public List<CampaignDiscountCondition> CampaignDiscountConditions { get; set; }

        [DataMember]
        public List<CampaignDiscountItem> CampaignDiscountItems { get; set; }

        #region Implementation of IBusinessObject<CampaignDiscountData>

        /// <summary>
        /// Gets or sets the data object that corresponds to this business object.
        /// </summary>
        /// <value>The data object.</value>
        public Selmevik.Billing.Core.DataLayer.Entities.CampaignDiscountData DataObject
        {
            // Each read builds a separate data graph, so two reads return distinct objects whose
            // children are also distinct where the child conversions create new ones.
            get
            {
                // Limits must not be null here, or the getter throws.
                var data = new DataLayer.CampaignDiscountData
                {
                    DiscountAmount = DiscountAmount,
                    CurrencyCode = CurrencyCode,
                    DiscountPercentage = DiscountPercentage,
                    IsExclusive = IsExclusive,
                    Priority = Priority,
                    SortByPrice = SortByPrice,
                    Limits = Limits.DataObject,
                    CampaignDiscountItems = new List<Selmevik.Billing.Core.DataLayer.Entities.CampaignDiscountItemData>(),
                    CampaignDiscountConditions = new List<Selmevik.Billing.Core.DataLayer.Entities.CampaignDiscountConditionData>()
                };

                // The Count check only skips the loop; the data lists created above are always
                // present, and stay empty when the business lists are null or empty.
                if (CampaignDiscountItems != null && CampaignDiscountItems.Count > 0)
                {
                    CampaignDiscountItems.ForEach(item =>
                        {
                            // The item's own DataObject conversion supplies the data object, and
                            // the back-reference is then set on whatever that conversion returns.
                            var itemData = item.DataObject;
                            // Children point back to the new parent before being added, so both
                            // sides of the relationship agree.
                            itemData.CampaignDiscount = data;
                            data.CampaignDiscountItems.Add(itemData);
                        });
                }

                if (CampaignDiscountConditions != null && CampaignDiscountConditions.Count > 0)
                {
                    CampaignDiscountConditions.ForEach(condition =>
                        {
                            // Conditions are converted the same way as items, each one linked to
                            // the same new parent before it is added.
                            var conditionData = condition.DataObject;
                            conditionData.CampaignDiscount = data;
                            data.CampaignDiscountConditions.Add(conditionData);
                        });
                }

                return data;
            }
            set
            {
                // A null value is ignored and leaves every current property as it was, rather than
                // resetting the object.
                if (value == null)
                {
                    return;
                }

                this.Id = value.Id;
                this.DiscountAmount = value.DiscountAmount;
                this.CurrencyCode = value.CurrencyCode;
                this.DiscountPercentage = value.DiscountPercentage;
                this.IsExclusive = value.IsExclusive;
                // Limits is always wrapped, even when value.Limits is null.
                this.Limits = new Sdk.BusinessObjects.CampaignDiscountLimits
                {
                    DataObject = value.Limits
                };
                this.Priority = value.Priority;
                this.SortByPrice = value.SortByPrice;
                // Both lists are replaced with new ones, so wrappers held by callers before this
                // assignment are dropped and no longer belong to this object.
                this.CampaignDiscountConditions = new List<BusinessObjects.CampaignDiscountCondition>();
                // A null or empty data list yields an empty business list, never null.
                if (value.CampaignDiscountConditions != null && value.CampaignDiscountConditions.Count > 0)
                {
                    foreach (var cond in value.CampaignDiscountConditions)
                    {
                        // Children keep a reference back to this business object.
                        this.CampaignDiscountConditions.Add(new CampaignDiscountCondition
                        {
                            DataObject = cond,
                            CampaignDiscount = this
                        });
                    }
                }
                this.CampaignDiscountItems = new List<BusinessObjects.CampaignDiscountItem>();
                if (value.CampaignDiscountItems != null && value.CampaignDiscountItems.Count > 0)
                {
                    foreach (var item in value.CampaignDiscountItems)
                    {
                        this.CampaignDiscountItems.Add(new CampaignDiscountItem
                        {
                            DataObject = item,
                            CampaignDiscount = this
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Updates the given data object from the current business object.
        /// </summary>
        /// <param name="dataObject">The data object.</param>
        public void UpdateDataObject(Selmevik.Billing.Core.DataLayer.Entities.CampaignDiscountData dataObject)
        {
            // dataObject must not be null. Limits is replaced with a new data object rather than
            // updated in place.
            dataObject.DiscountAmount = this.DiscountAmount;
            dataObject.CurrencyCode = this.CurrencyCode;
            dataObject.DiscountPercentage = this.DiscountPercentage;
            dataObject.IsExclusive = this.IsExclusive;
            // If Limits is null this line throws after the fields above have already been written,
            // leaving dataObject partly updated and its collections untouched.
            dataObject.Limits = this.Limits.DataObject;
            dataObject.Priority = this.Priority;
            dataObject.SortByPrice = this.SortByPrice;
            // The collections are cleared in place so the instance tracked by the session stays
            // the same. Every condition and item is re-added from this object.
            if (dataObject.CampaignDiscountConditions == null)
            {
                dataObject.CampaignDiscountConditions = new List<Selmevik.Billing.Core.DataLayer.Entities.CampaignDiscountConditionData>();
            }
            else
            {
                dataObject.CampaignDiscountConditions.Clear();
            }

            // A null business list and an empty one have the same effect: the entity's list ends
            // up empty.
            if (this.CampaignDiscountConditions != null && this.CampaignDiscountConditions.Count > 0)
            {
                foreach (var cond in this.CampaignDiscountConditions)
                {
                    var d = cond.DataObject;
                    // Each condition is pointed at the passed-in entity, not at a newly built one,
                    // so after the call every child in dataObject refers back to it.
                    d.CampaignDiscount = dataObject;
                    dataObject.CampaignDiscountConditions.Add(d);
                }
            }
            // Items are handled after conditions; if a condition conversion throws, the conditions
            // list has already been cleared while the items list is still unchanged.
            if (dataObject.CampaignDiscountItems == null)
            {
                dataObject.CampaignDiscountItems = new List<Selmevik.Billing.Core.DataLayer.Entities.CampaignDiscountItemData>();
            }
            else
            {
                dataObject.CampaignDiscountItems.Clear();
            }
            if (this.CampaignDiscountItems != null && this.CampaignDiscountItems.Count > 0)
            {
                foreach (var item in this.CampaignDiscountItems)
                {
                    var d = item.DataObject;
                    // As with conditions, each item's data object is linked to the existing entity
                    // before it is added.
                    d.CampaignDiscount = dataObject;
                    dataObject.CampaignDiscountItems.Add(d);
                }
            }
        }
        #endregion
    }
}
