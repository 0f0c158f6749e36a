/*
 * Describes a sellable item with its taxes, renewal and provisioning rules, prices, properties,
 * tags, usage counters and parent/child relations. Only Description, Category, the two timestamps,
 * Deleted and ArticleNumber get values in the constructor. Every list is left null until it is
 * assigned. Identity is Id alone, through Equals and GetHashCode, with an exact runtime-type
 * check.
 */
using System;
using System.Collections.Generic;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// ItemData
    /// </summary>
    [Serializable]
    public class ItemData : IDataObject
    {
        /// <summary>
        /// Passes an empty description and category, so a new item has empty strings rather than
        /// null for both.
        /// </summary>
        public ItemData()
            : this(string.Empty, string.Empty)
        {
        }
        
        public ItemData(string description, string category)
        {
            this.Description = description;
            this.Category = category;
            // Two separate DateTime.Now reads in local time, so CreatedTime and LastChangeTime may
            // differ by a few ticks.
            this.CreatedTime = DateTime.Now;
            this.LastChangeTime = DateTime.Now;
            // New items start not deleted and with an empty ArticleNumber rather than null.
            this.Deleted = false;
            this.ArticleNumber = string.Empty;
        }

        public virtual Guid Id { get; set; }
        /// <summary>
        /// Name has a private setter and the constructor does not assign it, so outside code cannot
        /// set it and a newly built item has a null Name.
        /// </summary>
        public virtual string Name { get; private set; }
        /// <summary>
        /// Description can be given only through the constructor, because its setter is private.
        /// </summary>
        public virtual string Description { get; private set; }

        public virtual string Category { get; set; }

        public virtual ItemCategoryData ItemCategory { get; set; }

        public virtual DateTime CreatedTime { get; set; }
        public virtual DateTime LastChangeTime { get; set; }
        public virtual bool Deleted { get; set; }
        
        public virtual int? Tax2Mode { get; set; }

        public virtual string Tax1 { get; set; }
        public virtual string Tax2 { get; set; }
        /// <summary>
        /// This list, like Prices, Properties, Tags and CounterTypes below, is not created by the
        /// constructor and stays null until assigned.
        /// </summary>
        public virtual IList<ItemRelationData> RelationsByParent { get; set; }
        public virtual IList<ItemRelationData> RelationsByChild { get; set; }

        public virtual string ArticleNumber { get; set; }
        public virtual bool Recurring { get; set; }
        public virtual int RenewalPeriod { get; set; }
        public virtual string RenewalPeriodUnit { get; set; }
        public virtual Guid RenewalItemId { get; set; }
        public virtual bool ReProvision { get; set; }
        public virtual bool DefferedRevenue { get; set; }
        public virtual int? DeliveryDate { get; set; }
        public virtual bool AllowToSubresellers { get; set; }
        public virtual bool AutoCredit { get; set; }
        public virtual bool AllowAutocreditIfProvisioned { get; set; }
        public virtual int ProvisioningAllowedType { get; set; }
        public virtual int RenewingAllowedType { get; set; }
        public virtual string ProvisioningService { get; set; }
        public virtual int RenewalInvoicePeriod { get; set; }
        public virtual int TerminationNoticePeriod { get; set; }
        public virtual int ForceRenewal { get; set; }
        public virtual IList<ItemPriceData> Prices { get; set; }
        public virtual IList<ItemPropertyData> Properties { get; set; }
        public virtual IList<ItemTagData> Tags { get; set; }

        public virtual IList<CounterTypeData> CounterTypes { get; set; }
        public virtual string UsageFormulaPluginName { get; set; }

        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }

            if (obj == null || obj.GetType() != this.GetType())
            {
                return false;
            }

            ItemData castObject = (ItemData)obj;
            return (this.Id == castObject.Id);
        }

        public override int GetHashCode()
        {
            int hashCode = 57;
            hashCode = 27 * hashCode * this.Id.GetHashCode();
            return hashCode;
        }
    }
}
