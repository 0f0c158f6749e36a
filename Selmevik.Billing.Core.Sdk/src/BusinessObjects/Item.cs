/*
 * Maps a persisted ItemData entity to a serializable business object and back. The DataObject
 * setter copies scalar settings and rebuilds the price, property, tag, child and counter-type
 * lists from the entity. The getter and UpdateDataObject copy only scalar settings into a new or
 * an existing ItemData. Enum properties are stored on the entity as ints and cast in both
 * directions. Child items are built by assigning each child's ItemData to a fresh Item's
 * DataObject, which repeats the same mapping one level down. Each CounterType gets a back
 * reference to this Item.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

using NHibernate;
using Selmevik.Billing.Core.DataLayer;
using Selmevik.Billing.Core.DataLayer.Entities;
using Selmevik.Billing.Core.Sdk.SelmevikAccountApi;


namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    /// <summary>
    /// IsReference keeps shared instances as references during serialization. That matters because
    /// CounterTypes point back to their Item.
    /// </summary>
    [DataContract(IsReference=true)]
    public class Item : IBusinessObject<ItemData>
    {
        /// <summary>
        /// Only Children gets a list here. Prices, Properties, Tags, CounterTypes and Taxes stay
        /// null until the DataObject setter runs or a caller assigns them, so code reading them on
        /// a new Item must allow for null.
        /// </summary>
        public Item()
        {
            Children = new List<ChildItem>();
        }

        /// <summary>
        /// Id is the sole input to Equals and the key GetNameByAccount loads by. The getter copies
        /// it to the new ItemData, but UpdateDataObject leaves the target's Id alone.
        /// </summary>
        [DataMember]
        public Guid Id { get; set; }
        /// <summary>
        /// Neither multilanguage dictionary is filled or written back by DataObject or
        /// UpdateDataObject; they hold whatever a caller assigns, or null.
        /// </summary>
        [DataMember]
        public Dictionary<Guid, string> MultilanguageNames { get; set; }
        [DataMember]
        public Dictionary<Guid, string> MultilanguageDescriptions { get; set; }

        /// <summary>
        /// With a private setter, Description can only come from the DataObject setter, so it
        /// reflects the entity it was loaded from.
        /// </summary>
        [DataMember]
        public string Description { get; private set; }
        [DataMember]
        public string Category { get; set; }
        [DataMember]
        public ItemCategory ItemCategory { get; set; }
        [DataMember]
        public bool Deleted { get; set; }
        [DataMember]
        public List<ItemProperty> Properties { get; set; }
        [DataMember]
        public List<ItemPrice> Prices { get; set; }
        [DataMember]
        public List<ChildItem> Children { get; set; }
        [DataMember]
        public List<string> Tags { get; set; }
        [DataMember]
        public string ArticleNumber { get; set; }
        /// <summary>
        /// Name is filled only from the entity in the DataObject setter; GetNameByAccount is the
        /// separate path for a name in an account's language.
        /// </summary>
        [DataMember]
        public string Name { get; private set; }
        [DataMember]
        public bool Recurring { get; set; }
        /// <summary>
        /// RenewalPeriod counts units of RenewalPeriodUnit and is applied by CalculateRenewalDate;
        /// it may be zero or negative.
        /// </summary>
        [DataMember]
        public int RenewalPeriod { get; set; }
        [DataMember]
        public string RenewalPeriodUnit { get; set; }
        [DataMember]
        public Guid RenewalItemId { get; set; }
        [DataMember]
        public bool ReProvision { get; set; }
        [DataMember]
        public bool DefferedRevenue { get; set; }
        [DataMember]
        public DeliveryDate? DeliveryDate { get; set; }
        [DataMember]
        public bool AllowToSubresellers { get; set; }
        [DataMember]
        public bool AutoCredit { get; set; }
        [DataMember]
        public bool AllowAutocreditIfProvisioned { get; set; }
        /// <summary>
        /// The two enum properties below are non-nullable and round-trip through int. Casting an
        /// int back to an enum does not check that a matching member exists, so unknown stored
        /// values pass through unchanged.
        /// </summary>
        [DataMember]
        public ProvisioningAllowedType ProvisioningAllowedType { get; set; }
        [DataMember]
        public RenewingAllowedType RenewingAllowedType { get; set; }
        [DataMember]
        public string ProvisioningService { get; set; }

        [DataMember]
        public virtual TaxMode? Tax2Mode { get; set; }

        [DataMember]
        public virtual string Tax1 { get; set; }

        [DataMember]
        public virtual string Tax2 { get; set; }

        [DataMember]
        public int RenewalInvoicePeriod { get; set; }

        [DataMember]
        public int TerminationNoticePeriod { get; set; }

        [DataMember]
        public int ForceRenewal { get; set; }

        /// <summary>
        /// Taxes is not filled or written back by any shown mapping.
        /// </summary>
        [DataMember]
        public List<Tax> Taxes { get; set; }

        /// <summary>
        /// The setter gives each CounterType this Item as its Item, and the class-level IsReference
        /// lets that cycle serialize.
        /// </summary>
        [DataMember]
        public IList<CounterType> CounterTypes { get; set; }

        [DataMember]
        public string UsageFormulaPluginName { get; set; }

        /// <summary>
        /// Copies scalar fields only. Name, Description, Prices, Properties, Tags, Children and
        /// CounterTypes are not written back.
        /// </summary>
        public ItemData DataObject
        {
            get
            {
                // Each read builds a fresh ItemData, so changing the returned object does not
                // change this Item, and reading twice gives two separate instances.
                ItemData ret = new ItemData();
                ret.Category = Category;
                ret.Deleted = Deleted;
                ret.Id = Id;
                ret.ArticleNumber = ArticleNumber;
                ret.Recurring = Recurring;
                ret.ReProvision = ReProvision;
                ret.DefferedRevenue = DefferedRevenue;
                ret.AllowToSubresellers = AllowToSubresellers;
                ret.RenewalPeriod = RenewalPeriod;
                ret.RenewalPeriodUnit = RenewalPeriodUnit;
                ret.RenewalItemId = RenewalItemId;
                // Nullable enums map to nullable ints, so null stays null in both directions.
                ret.DeliveryDate = (int?)DeliveryDate;
                ret.ProvisioningAllowedType = (int)ProvisioningAllowedType;
                ret.ProvisioningService = ProvisioningService;
                ret.Tax1 = Tax1;
                ret.Tax2 = Tax2;
                ret.Tax2Mode = (int?)Tax2Mode;
                ret.RenewalInvoicePeriod = RenewalInvoicePeriod;
                ret.RenewingAllowedType = (int)RenewingAllowedType;
                ret.TerminationNoticePeriod = TerminationNoticePeriod;
                ret.ForceRenewal = ForceRenewal;
	            ret.AutoCredit = AutoCredit;
	            ret.AllowAutocreditIfProvisioned = AllowAutocreditIfProvisioned;
                ret.UsageFormulaPluginName = UsageFormulaPluginName;
                return ret;
            }
            set
            {
                // A null value keeps the current state. Otherwise every collection below is
                // replaced by a new list, never merged.
                if (value == null)
                    return;

                // Scalars are copied before any list is rebuilt, so Id is already set when
                // CounterTypes are given this Item as their owner.
                Id = value.Id;
                Description = value.Description;
                Category = value.Category;
                Deleted = value.Deleted;
                Name = value.Name;
                ArticleNumber = value.ArticleNumber;
                Recurring = value.Recurring;
                ReProvision = value.ReProvision;
                DefferedRevenue = value.DefferedRevenue;
                AllowToSubresellers = value.AllowToSubresellers;
                RenewalPeriod = value.RenewalPeriod;
                RenewalPeriodUnit = value.RenewalPeriodUnit;
                RenewalItemId = value.RenewalItemId;
                DeliveryDate = (DeliveryDate?)value.DeliveryDate;
                ProvisioningAllowedType = (ProvisioningAllowedType)value.ProvisioningAllowedType;
                ProvisioningService = value.ProvisioningService;
                Tax1 = value.Tax1;
                Tax2 = value.Tax2;
                Tax2Mode = (TaxMode?)value.Tax2Mode;
                RenewalInvoicePeriod = value.RenewalInvoicePeriod;
                RenewingAllowedType = (RenewingAllowedType)value.RenewingAllowedType;
                TerminationNoticePeriod = value.TerminationNoticePeriod;
                ForceRenewal = value.ForceRenewal;
    	        AutoCredit = value.AutoCredit;
    	        AllowAutocreditIfProvisioned = value.AllowAutocreditIfProvisioned;
                UsageFormulaPluginName = value.UsageFormulaPluginName;

                // Each price takes its currency and item ids from the related Currency and Item
                // entities, while ResellerId copies Reseller directly.
                Prices = new List<ItemPrice>();

                if (value.Prices != null)
                    foreach (var priceDataObject in value.Prices)
                        Prices.Add(new ItemPrice()
                        {
                            CurrencyId = priceDataObject.Currency.Id,
                            Description = priceDataObject.Description,
                            Id = priceDataObject.Id,
                            ItemId = priceDataObject.Item.Id,
                            ResellerId = priceDataObject.Reseller,
                            Value = priceDataObject.Value
                        });

                Properties = new List<ItemProperty>();
                if (value.Properties != null)
                    foreach (var propertyDataObject in value.Properties)
                        Properties.Add(new ItemProperty()
                        {
                            Id = propertyDataObject.Id,
                            ItemId = propertyDataObject.Item.Id,
                            Name = propertyDataObject.Name,
                            Suffix = propertyDataObject.Suffix,
                            Value = propertyDataObject.Value
                        });

                // Only each tag's Value string is kept, so tag entity ids are dropped.
                Tags = new List<string>();
                if (value.Tags != null)
                    foreach (var tagsDataObject in value.Tags)
                        Tags.Add(tagsDataObject.Value);

                // Each relation in RelationsByParent gives a ChildItem with only its Item set.
                // That Item's own DataObject setter then loads its children, so the whole chain
                // below this item is built at once.
                Children = new List<ChildItem>();
                if (value.RelationsByParent != null)
                    foreach (var childDataObject in value.RelationsByParent)
                        Children.Add(new ChildItem()
                        {
                            Item = new Item() { DataObject = childDataObject.ChildItem },
                        });

                // Each CounterType maps its own entity through its DataObject setter; Item is set
                // after that in the initializer.
                CounterTypes = new List<CounterType>();
                if (value.CounterTypes != null)
                    foreach (var counterTypeDataObject in value.CounterTypes)
                        CounterTypes.Add(new CounterType()
                        {
                            DataObject = counterTypeDataObject,
                            Item = this
                        });
            }
        }

        /// <summary>
        /// Stamps LastChangeTime with local time on every call. Id, Name and Description are left
        /// as they are on the target.
        /// </summary>
        public void UpdateDataObject(ItemData dataObject)
        {
            dataObject.LastChangeTime = DateTime.Now;
            // Fields are copied in place onto an entity that may already be tracked by a session.
            // Lists are not synchronised, so price, property, tag and child changes need separate
            // handling.
            dataObject.Category = Category;
            dataObject.Deleted = Deleted;
            dataObject.ArticleNumber = ArticleNumber;
            dataObject.Recurring = Recurring;
            dataObject.ReProvision = ReProvision;
            dataObject.DefferedRevenue = DefferedRevenue;
            dataObject.AllowToSubresellers = AllowToSubresellers;
            dataObject.RenewalPeriod = RenewalPeriod;
            dataObject.DeliveryDate = (int?)DeliveryDate;
            dataObject.ProvisioningAllowedType = (int)ProvisioningAllowedType;
            dataObject.ProvisioningService = ProvisioningService;
            dataObject.RenewalPeriodUnit = RenewalPeriodUnit;
            dataObject.RenewalItemId = RenewalItemId;
            dataObject.Tax1 = Tax1;
            dataObject.Tax2 = Tax2;
            dataObject.Tax2Mode = (int?)Tax2Mode;
            dataObject.RenewalInvoicePeriod = RenewalInvoicePeriod;
            dataObject.RenewingAllowedType = (int)RenewingAllowedType;
            dataObject.TerminationNoticePeriod = TerminationNoticePeriod;
            dataObject.ForceRenewal = ForceRenewal;
    	    dataObject.AutoCredit = AutoCredit;
    	    dataObject.AllowAutocreditIfProvisioned = AllowAutocreditIfProvisioned;
            dataObject.UsageFormulaPluginName = UsageFormulaPluginName;
        }

        /// <summary>
        /// Opens its own session and filters by the account's default language, so the name is the
        /// one for that language. If no ItemData exists for Id, item is null and this throws.
        /// </summary>
        public string GetNameByAccount(Account account)
        {
            // The session is disposed at the end of the using block, so the enabled filter applies
            // only to the load below.
            using (ISession session = SessionManager.Instance.OpenSession())
            {
                // The filter is enabled before Get so the load runs with LanguageId set to the
                // account's DefaultLanguageId.
                session.EnableFilter("ItemFilter").SetParameter("LanguageId", account.DefaultLanguageId);
                ItemData item = session.Get<ItemData>(Id);

                return item.Name;
            }
        }

        /// <summary>
        /// Equality depends on Id only, so two items with the same Id are equal whatever their
        /// other fields hold.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Because the test uses is, an instance of a class derived from Item with the same Id
            // also counts as equal.
            if (obj == null)
                return false;
            if (!(obj is Item))
                return false;

            Item i = (Item)obj;

            return i.Id == Id;
        }

        /// <summary>
        /// An unrecognised or null unit is treated as years. For example, with RenewalPeriod 3,
        /// unit "Month" and 31 Jan, the result is 30 Apr, because AddMonths clamps to the last day
        /// of the month. A negative period moves the date backwards.
        /// </summary>
        public DateTime CalculateRenewalDate(DateTime dateTime)
        {
            // Unit matching is exact and case-sensitive: with RenewalPeriod 12 and unit "month",
            // no case matches and the default adds 12 years, not 12 months.
            switch (RenewalPeriodUnit)
            {
                case "Year":
                    // AddYears from 29 Feb into a non-leap year lands on 28 Feb.
                    return dateTime.AddYears(RenewalPeriod);
                case "Month":
                    return dateTime.AddMonths(RenewalPeriod);
                case "Day":
                    // Days are added as whole days, so the time of day on the input is kept.
                    return dateTime.AddDays(RenewalPeriod);
                default:
                    return dateTime.AddYears(RenewalPeriod);
            }
        }
    }
}
