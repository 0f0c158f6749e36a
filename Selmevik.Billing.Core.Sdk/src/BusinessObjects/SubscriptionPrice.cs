using System;
using System.Runtime.Serialization;
using Selmevik.Billing.Core.DataLayer.Entities;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects {
    /// <summary>
    /// A price of a subscription in one currency (SubscriptionPriceData).
    /// </summary>
    [DataContract]
    public class SubscriptionPrice {
        [DataMember]
        public Guid CurrencyId { get; set; }

        [DataMember]
        public String Description { get; set; }

        [DataMember]
        public decimal Value { get; set; }

        /// <summary>
        /// Building the entity carries description and value; the caller sets Currency (from
        /// CurrencyId) and Subscription. Reading an entity throws if its Currency is null.
        /// </summary>
        public SubscriptionPriceData DataObject {
            get
            {
                return new SubscriptionPriceData()
                {
                    Description = Description,
                    Value = Value
                };
            }
            set
            {
                if (value == null)
                    return;

                this.CurrencyId = value.Currency.Id;
                this.Description = value.Description;
                this.Value = value.Value;
            }
        }
    }
}
