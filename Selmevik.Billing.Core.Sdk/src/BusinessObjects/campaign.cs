/*
 * Maps a campaign and its four child collections (discounts, order attribute overrides, order item
 * attribute overrides and codes) between this serializable business object and the CampaignData
 * entity graph. Each child converts itself through its own DataObject property. The parent then
 * links each child back to its campaign: entity children point at the parent entity, and business
 * children point at this object. The getter builds a new entity graph without the campaign Id. The
 * setter replaces this object's state, including Id. UpdateDataObject rewrites an existing entity,
 * rebuilding its child lists in place.
 */
using System;
using System.Collections.Generic;
using Selmevik.Billing.Core.DataLayer.Entities;
using System.Runtime.Serialization;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    [DataContract]
    public class Campaign : IBusinessObject<CampaignData>
    {
        /// <summary>
        /// All four lists start empty rather than null because UpdateDataObject iterates them
        /// without null checks.
        /// </summary>
        public Campaign()
        {
            Discounts = new List<CampaignDiscount>();
            CampaignOrderCustomAttributeOverrides = new List<CampaignOrderCustomAttributeOverride>();
            CampaignOrderItemCustomAttributeOverrides = new List<CampaignOrderItemCustomAttributeOverride>();
            CampaignCodes = new List<CampaignCode>();
        }

        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public DateTime ValidFrom { get; set; }

        [DataMember]
        public DateTime ValidThru { get; set; }

        [DataMember]
        public List<CampaignDiscount> Discounts { get; set; }

        [DataMember]
        public List<CampaignOrderCustomAttributeOverride> CampaignOrderCustomAttributeOverrides { get; set; }

        [DataMember]
        public List<CampaignOrderItemCustomAttributeOverride> CampaignOrderItemCustomAttributeOverrides { get; set; }

        [DataMember]
        public List<CampaignCode> CampaignCodes { get; set; }
        public CampaignData DataObject
        {
            get
            {
                // The entity's child lists are always created here, so callers get empty lists
                // rather than null even when this object has no children. Id is not set.
                CampaignData campaignData = new CampaignData()
                {
                    Name = Name,
                    ValidFrom = ValidFrom,
                    ValidThru = ValidThru,
                    Discounts = new List<CampaignDiscountData>(),
                    CampaignOrderCustomAttributeOverrides = new List<CampaignOrderCustomAttributeOverrideData>(),
                    CampaignOrderItemCustomAttributeOverrides = new List<CampaignOrderItemCustomAttributeOverrideData>(),
                    CampaignCodes = new List<CampaignCodeData>(),
                };

                // A null or empty business list is skipped, leaving the matching entity list
                // empty.
                if (Discounts != null && Discounts.Count > 0)
                {
                    Discounts.ForEach((discount) =>
                        {
                            CampaignDiscountData campaignDiscount = discount.DataObject;
                            // Each child entity's Campaign is pointed at the new parent entity, so
                            // the returned graph links both ways. The child's own DataObject
                            // getter does not provide this link.
                            campaignDiscount.Campaign = campaignData;
                            campaignData.Discounts.Add(campaignDiscount);
                        });
                }

                // Same pattern as the discounts: convert each override, point it at the new parent
                // entity, and append it.
                if (CampaignOrderCustomAttributeOverrides != null && CampaignOrderCustomAttributeOverrides.Count > 0)
                {
                    CampaignOrderCustomAttributeOverrides.ForEach((attributeOverride) =>
                    {
                        CampaignOrderCustomAttributeOverrideData campaignDiscountAttributeOverride = attributeOverride.DataObject;
                        campaignDiscountAttributeOverride.Campaign = campaignData;
                        campaignData.CampaignOrderCustomAttributeOverrides.Add(campaignDiscountAttributeOverride);
                    });
                }

                if (CampaignOrderItemCustomAttributeOverrides != null && CampaignOrderItemCustomAttributeOverrides.Count > 0)
                {
                    CampaignOrderItemCustomAttributeOverrides.ForEach((attributeOverride) =>
                    {
                        CampaignOrderItemCustomAttributeOverrideData campaignDiscountAttributeOverride = attributeOverride.DataObject;
                        campaignDiscountAttributeOverride.Campaign = campaignData;
                        campaignData.CampaignOrderItemCustomAttributeOverrides.Add(campaignDiscountAttributeOverride);
                    });
                }

                // Codes follow the same conversion and back-linking as the other three
                // collections.
                if (CampaignCodes != null && CampaignCodes.Count > 0)
                {
                    CampaignCodes.ForEach((campaignCode) =>
                    {
                        CampaignCodeData campaignCodeData = campaignCode.DataObject;
                        campaignCodeData.Campaign = campaignData;
                        campaignData.CampaignCodes.Add(campaignCodeData);
                    });
                }
                return campaignData;
                
            }
            set
            {
                // A null entity is ignored and leaves every field, including Id, unchanged.
                if (value == null)
                    return;

                Id = value.Id;
                Name = value.Name;
                ValidFrom = value.ValidFrom;
                ValidThru = value.ValidThru;

                // All four lists are replaced with new ones, not appended to. Children loaded
                // before this call are discarded even when the matching entity list is null. For
                // example, a campaign holding 3 discounts that is assigned an entity with
                // Discounts null ends up with 0 discounts.
                Discounts = new List<CampaignDiscount>();
                CampaignOrderCustomAttributeOverrides = new List<CampaignOrderCustomAttributeOverride>();
                CampaignOrderItemCustomAttributeOverrides = new List<CampaignOrderItemCustomAttributeOverride>();
                CampaignCodes = new List<CampaignCode>();

                if (value.Discounts != null)
                {
                    foreach (CampaignDiscountData campaignDiscount in value.Discounts)
                    {
                        // Each child entity is wrapped in a new business object and linked back to
                        // this campaign, mirroring the parent links the getter sets on the entity
                        // side.
                        Discounts.Add(new CampaignDiscount() { DataObject = campaignDiscount, Campaign = this});
                    }
                }

                if (value.CampaignOrderCustomAttributeOverrides != null)
                {
                    foreach (CampaignOrderCustomAttributeOverrideData campaignDiscountAttributeOverride in value.CampaignOrderCustomAttributeOverrides)
                    {
                        CampaignOrderCustomAttributeOverrides.Add(new CampaignOrderCustomAttributeOverride() { DataObject = campaignDiscountAttributeOverride, Campaign = this });
                    }
                }

                if (value.CampaignOrderItemCustomAttributeOverrides != null)
                {
                    foreach (CampaignOrderItemCustomAttributeOverrideData campaignDiscountAttributeOverride in value.CampaignOrderItemCustomAttributeOverrides)
                    {
                        CampaignOrderItemCustomAttributeOverrides.Add(new CampaignOrderItemCustomAttributeOverride() { DataObject = campaignDiscountAttributeOverride, Campaign = this });
                    }
                }

                if (value.CampaignCodes != null)
                {
                    foreach (CampaignCodeData campaignCode in value.CampaignCodes)
                    {
                        CampaignCodes.Add(new CampaignCode() { DataObject = campaignCode, Campaign = this});
                    }
                }
            }
        }

        /// <summary>
        /// The entity's own Id is not changed. Each of its four child lists is emptied and refilled
        /// from this object's children. Every business list must be non-null here: the constructor
        /// and the setter ensure this unless a caller assigns null.
        /// </summary>
        public void UpdateDataObject(CampaignData dataObject)
        {
            dataObject.Name = Name;
            dataObject.ValidFrom = ValidFrom;
            dataObject.ValidThru = ValidThru;

            // An existing list is cleared in place rather than replaced, so the entity keeps the
            // same list instance. A null list is created.
            if (dataObject.Discounts == null)
                dataObject.Discounts = new List<CampaignDiscountData>();
            else
                dataObject.Discounts.Clear();

            foreach (CampaignDiscount campaignDiscount in Discounts)
            {
                // The child's DataObject getter produces a new child entity, so the refilled list
                // holds new instances rather than the entities that were there before.
                var campaignDiscountData = campaignDiscount.DataObject;

                // The new child points at the entity being updated rather than at a newly built
                // parent.
                campaignDiscountData.Campaign = dataObject;

                dataObject.Discounts.Add(campaignDiscountData);
            }

            if (dataObject.CampaignOrderCustomAttributeOverrides == null)
                dataObject.CampaignOrderCustomAttributeOverrides = new List<CampaignOrderCustomAttributeOverrideData>();
            else
                dataObject.CampaignOrderCustomAttributeOverrides.Clear();

            foreach (CampaignOrderCustomAttributeOverride campaignDiscountAttributeOverride in CampaignOrderCustomAttributeOverrides)
            {
                var campaignDiscountAttributeOverrideData = campaignDiscountAttributeOverride.DataObject;

                campaignDiscountAttributeOverrideData.Campaign = dataObject;

                dataObject.CampaignOrderCustomAttributeOverrides.Add(campaignDiscountAttributeOverrideData);
            }

            if (dataObject.CampaignOrderItemCustomAttributeOverrides == null)
                dataObject.CampaignOrderItemCustomAttributeOverrides = new List<CampaignOrderItemCustomAttributeOverrideData>();
            else
                dataObject.CampaignOrderItemCustomAttributeOverrides.Clear();

            foreach (CampaignOrderItemCustomAttributeOverride campaignDiscountAttributeOverride in CampaignOrderItemCustomAttributeOverrides)
            {
                var campaignDiscountAttributeOverrideData = campaignDiscountAttributeOverride.DataObject;

                campaignDiscountAttributeOverrideData.Campaign = dataObject;

                dataObject.CampaignOrderItemCustomAttributeOverrides.Add(campaignDiscountAttributeOverrideData);
            }
            // Codes are rebuilt last with the same clear-or-create step, so after this call all
            // four entity lists exactly mirror this object's lists.
            if (dataObject.CampaignCodes == null)
                dataObject.CampaignCodes = new List<CampaignCodeData>();
            else
                dataObject.CampaignCodes.Clear();

            foreach (CampaignCode campaignCode in CampaignCodes)
            {
                var campaignCodeData = campaignCode.DataObject;

                campaignCodeData.Campaign = dataObject;

                dataObject.CampaignCodes.Add(campaignCodeData);
            }
        }
    }
}
