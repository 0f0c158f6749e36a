/*
 * Data-contract business object for one campaign discount item, converted to and from the
 * data-layer entity CampaignDiscountItemData. The DataObject getter builds a fresh entity from the
 * item fields, its setter copies an entity into this object, and UpdateDataObject copies the
 * fields onto an existing entity. None of the three conversions carries CampaignDiscount, and only
 * the setter carries Id.
 */
using System;
using System.Runtime.Serialization;
using Selmevik.Billing.Core.DataLayer.Entities;
using NHibernate;
using NHibernate.Criterion;
using Selmevik.Billing.Core.Sdk.Authorization;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    [DataContract]
    public class CampaignDiscountItem : IBusinessObject<CampaignDiscountItemData>
    {
        [DataMember]
        public Guid Id
        {
            get;
            set;
        }

        [DataMember]
        public CampaignDiscount CampaignDiscount
        {
            get;
            set;
        }

        [DataMember]
        public string ItemNumber
        {
            get;
            set;
        }

        [DataMember]
        public decimal DiscountPercentage
        {
            get;
            set;
        }

        [DataMember]
        public decimal DiscountAmount
        {
            get;
            set;
        }

        [DataMember]
        public string CurrencyCode
        {
            get;
            set;
        }

        // The item to look for.
        [DataMember]
        public string ItemToMap
        {
            get;
            set;
        }

        // The handler to run to
        // see if the CD should give
        // out a discount.
        [DataMember]
        public string DiscountConditionHandler
        {
            get;
            set;
        }

        public CampaignDiscountItemData DataObject
        {
            get
            {
                // A new entity is built on each call with Id left at its default and no parent
                // discount set, so it carries no key or parent link.
                CampaignDiscountItemData result = new CampaignDiscountItemData()
                {
                    ItemNumber = this.ItemNumber,
                    DiscountAmount = this.DiscountAmount,
                    CurrencyCode = this.CurrencyCode,
                    DiscountPercentage = this.DiscountPercentage,
                    ItemToMap = this.ItemToMap,
                    DiscountConditionHandler = this.DiscountConditionHandler
                };

                return result;
            }
            set
            {
                // A null entity leaves every property unchanged rather than clearing it.
                if (value == null)
                    return;
                 
                Id = value.Id;
                DiscountAmount = value.DiscountAmount;
                CurrencyCode = value.CurrencyCode;
                DiscountPercentage = value.DiscountPercentage;
                ItemNumber = value.ItemNumber;
                ItemToMap = value.ItemToMap;
                DiscountConditionHandler = value.DiscountConditionHandler;
            }
        }

       /// <summary>
       /// Copies the six value fields onto an entity the caller already holds and leaves that
       /// entity's Id and any parent link as they are, unlike the getter, which builds a new
       /// entity.
       /// </summary>
       public void UpdateDataObject(CampaignDiscountItemData dataObject)
        {
            dataObject.DiscountAmount = DiscountAmount;
            dataObject.CurrencyCode = CurrencyCode;
            dataObject.DiscountPercentage = DiscountPercentage;
            dataObject.ItemNumber = ItemNumber;
            dataObject.ItemToMap = ItemToMap;
            dataObject.DiscountConditionHandler = DiscountConditionHandler;

        }
    }
}
