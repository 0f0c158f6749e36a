/*
 * Holds one price for an item, with its reseller, currency and value, and maps it to and from
 * ItemPriceData. The getter and UpdateDataObject write only the description, value and reseller,
 * while the setter also reads the Id, the item and the currency.
 */
using System;
using System.Runtime.Serialization;
using Selmevik.Billing.Core.DataLayer.Entities;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects {
    [DataContract]
    public class ItemPrice : IBusinessObject<ItemPriceData> {
        /// <summary>
        /// A default price has an empty description and a value of 0.
        /// </summary>
        public ItemPrice() : this(String.Empty, 0) {}

        public ItemPrice(String description, decimal value) {
            Description = description;
            Value = value;
        }

        #region IBusinessObject Members

        [DataMember]
        public Guid CurrencyId { get; set; }

        [DataMember]
        public Guid ResellerId { get; set; }

        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public Guid ItemId { get; set; }

        [DataMember]
        public String Description { get; set; }

        [DataMember]
        public decimal Value { get; set; }

        /// <summary>
        /// Each read builds a new entity with only Description, Value and Reseller set. Id, ItemId
        /// and CurrencyId are not carried over.
        /// </summary>
        public ItemPriceData DataObject {
            get
            {
                return new ItemPriceData()
                {
                    Description = Description,
                    Value = Value,
                    Reseller = ResellerId
                };
            }
            set
            {
                if (value == null)
                    return;

                // The entity's Currency and Item must be non-null, since their Ids are read
                // directly.
                this.CurrencyId = value.Currency.Id;
                this.Description = value.Description;
                this.Id = value.Id;
                this.ItemId = value.Item.Id;
                this.ResellerId = value.Reseller;
                this.Value = value.Value;
            }
        }

        /// <summary>
        /// Only the description, value and reseller are overwritten, and dataObject must be
        /// non-null.
        /// </summary>
        public void UpdateDataObject(ItemPriceData dataObject) {
            dataObject.Description = this.Description;
            dataObject.Value = this.Value;
            dataObject.Reseller = this.ResellerId;
        }
        #endregion

    }
}
