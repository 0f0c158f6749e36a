/*
 * WCF data contract for one item within an upgrade group. It carries the item's prorated price,
 * discount, subtotal, tax name and amount, and total, plus the Order for the change, an
 * UpgradeLevel and four boolean upgrade and downgrade flags. Every property is a DataMember, so
 * all of them are serialized.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    [DataContract()]
    public class UpgradeGroupMember
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public UpgradeGroup Group { get; set; }

        [DataMember]
        public Guid ItemId { get; set; }

        [DataMember]
        public string ItemName { get; set; }

        [DataMember]
        public decimal ProratedPrice { get; set; }

        [DataMember]
        public decimal Discount { get; set; }

        [DataMember]
        public decimal SubtotalAmount { get; set; }

        [DataMember]
        public string TaxName { get; set; }

        [DataMember]
        public decimal TaxAmount { get; set; }

        [DataMember]
        public decimal TotalAmount { get; set; }

        [DataMember]
        public Order UpgradeOrder { get; set; }

        [DataMember]
        public int UpgradeLevel { get; set; }

        [DataMember]
        public bool Upgradeable { get; set; }

        [DataMember]
        public bool Downgradeable { get; set; }

        [DataMember]
        public bool DowngradeableFrom { get; set; }

        [DataMember]
        public bool UpgradeableFrom { get; set; }
    }
}
