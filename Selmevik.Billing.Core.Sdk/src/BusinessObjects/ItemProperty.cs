using System;
using System.Runtime.Serialization;
using Selmevik.Billing.Core.DataLayer.Entities;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects {
    /// <summary>
    /// A named property of an item (ItemPropertyData), e.g. "CampaignItem" with the value "true".
    /// </summary>
    [DataContract]
    public class ItemProperty {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public Guid ItemId { get; set; }

        [DataMember]
        public String Name { get; set; }

        [DataMember]
        public String Value { get; set; }

        [DataMember]
        public String Suffix { get; set; }

        /// <summary>
        /// Builds a new entity from name, value and suffix; the caller sets its Item. Id is not
        /// copied (the entity's Id is set by NHibernate only).
        /// </summary>
        public ItemPropertyData DataObject {
            get
            {
                return new ItemPropertyData(Name, Value, Suffix);
            }
        }
    }
}
