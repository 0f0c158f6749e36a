using System;
using System.Runtime.Serialization;
using Selmevik.Billing.Core.DataLayer.Entities;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    /// <summary>
    /// Price for a counter range in a given currency.
    /// </summary>
    [DataContract]
    public class CounterRangePrice : IBusinessObject<CounterRangePriceData>
    {
        /// <summary>
        /// Gets or sets CurrencyId.
        /// </summary>
        [DataMember]
        public Guid CurrencyId { get; set; }

        /// <summary>
        /// Gets or sets ResellerId.
        /// </summary>
        [DataMember]
        public Guid ResellerId { get; set; }

        /// <summary>
        /// Gets or sets Id.
        /// </summary>
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>
        /// Gets or sets Range.
        /// </summary>
        [DataMember]
        public CounterRange Range { get; set; }

        /// <summary>
        /// Gets or sets Value.
        /// </summary>
        [DataMember]
        public decimal Value { get; set; }

        /// <summary>
        /// Gets or sets the associated data object.
        /// </summary>
        public CounterRangePriceData DataObject
        {
            get
            {
                // Id is not set, so the result is a new price, and Range is not linked here; the
                // caller has to attach it to its range.
                var dataObject = new CounterRangePriceData();
                dataObject.Reseller = this.ResellerId;
                // Only the currency id is set; the record refers to the currency and does not
                // carry its details.
                dataObject.Currency = new CurrencyData { Id = this.CurrencyId };
                dataObject.Value = this.Value;

                return dataObject;
            }

            set
            {
                if (value == null)
                {
                    return;
                }

                this.Id = value.Id;
                this.ResellerId = value.Reseller;
                // This requires the record to have a loaded Currency, since otherwise it throws.
                this.CurrencyId = value.Currency.Id;
                this.Value = value.Value;
            }
        }

        /// <summary>
        /// This method fills datalayer object with sdk object data.
        /// </summary>
        /// <param name="dataObject">Datalayer object to update.</param>
        public void UpdateDataObject(CounterRangePriceData dataObject)
        {
            dataObject.Value = this.Value;
            // A new currency reference replaces the old one, so a record can be moved to another
            // currency by id.
            dataObject.Currency = new CurrencyData { Id = this.CurrencyId };
            dataObject.Reseller = this.ResellerId;
        }
    }
}
