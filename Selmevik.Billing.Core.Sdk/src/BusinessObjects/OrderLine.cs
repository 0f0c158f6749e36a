/*
 * Converts an order line between its in-memory form and the OrderLineData entity in both
 * directions, and computes its net price and tax. The DataObject getter builds a new entity graph,
 * copying each custom attribute and tax and linking each child to the new parent. The setter
 * copies an entity's fields back and wraps its taxes and attributes as new objects.
 * UpdateDataObject overwrites an existing entity's fields and replaces its child lists.
 * ItemSubtotal and ItemTaxAmount read only Price, Discount and Taxes, so Quantity and Total play
 * no part in them.
 */
namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Selmevik.Billing.Core.DataLayer.Entities;

    /// <summary>
    /// An order line with prices, taxes and custom attributes, mapped to OrderLineData.
    /// </summary>
    [DataContract]
    public class OrderLine : IBusinessObject<OrderLineData>
    {
        /// <summary>
        /// Defaults to 1, so an unchanged line is charged in full.
        /// </summary>
        private decimal prorateCoeficient = 1;

        /// <summary>
        /// Both lists start empty so the DataObject setter can append to them without a null check.
        /// DataContractSerializer skips constructors and field initializers, so a deserialized
        /// instance can have null lists, which is why the mapping code checks for null.
        /// </summary>
        public OrderLine()
        {
            this.CustomAttributes = new List<OrderLineCustomAttribute>();
            this.Taxes = new List<OrderLineTax>();
            this.prorateCoeficient = 1;
        }

        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public Guid OrderId { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public Guid ItemId { get; set; }

        [DataMember]
        public int ItemNo { get; set; }

        [DataMember]
        public string ItemName { get; set; }

        [DataMember]
        public string ItemNumber { get; set; }

        [DataMember]
        public string ItemExternalId { get; set; }

        [DataMember]
        public decimal Price { get; set; }

        [DataMember]
        public decimal Discount { get; set; }

        [DataMember]
        public decimal Quantity { get; set; }

        [DataMember]
        public List<OrderLineTax> Taxes { get; set; }

        /// <summary>
        /// No method here maps Total to or from OrderLineData, and nothing in this class computes
        /// it.
        /// </summary>
        [DataMember]
        public decimal Total { get; set; }

        [DataMember]
        public List<OrderLineCustomAttribute> CustomAttributes { get; set; }

        [DataMember]
        public Guid SubscriptionId { get; set; }

        /// <summary>
        /// Copied to and from OrderLineData unchanged; no calculation in this class multiplies by
        /// it.
        /// </summary>
        [DataMember]
        public decimal ProrateCoeficient
        {
            get
            {
                return prorateCoeficient;
            }
            set
            {
                prorateCoeficient = value;
            }
        }

        #region IBusinessObject<OrderLineData> Members

        public OrderLineData DataObject
        {
            get
            {
                // Id and OrderId are not copied into the new data object.
                var orderLineData = new OrderLineData
                {
                    Description = this.Description,
                    Discount = this.Discount,
                    ItemExternalId = this.ItemExternalId,
                    ItemId = this.ItemId,
                    ItemNo = this.ItemNo,
                    ItemName = this.ItemName,
                    ItemNumber = this.ItemNumber,
                    Price = this.Price,
                    Quantity = this.Quantity,
                    SubscriptionId = this.SubscriptionId,
                    ProrateCoeficient = this.ProrateCoeficient
                };
                // The child lists are always new instances, so the entity never shares a list with
                // this object.
                orderLineData.CustomAttributes = new List<OrderLineCustomAttributeData>();
                if (this.CustomAttributes != null)
                {
                    foreach (OrderLineCustomAttribute attribute in this.CustomAttributes)
                    {
                        // Each attribute entity is built with the new orderLineData passed to its
                        // constructor, not with any earlier entity.
                        orderLineData.CustomAttributes.Add(
                            new OrderLineCustomAttributeData(
                                attribute.ItemNo,
                                attribute.Name,
                                attribute.Value,
                                orderLineData));
                    }
                }

                orderLineData.Taxes = new List<OrderLineTaxData>();
                if (this.Taxes != null)
                {
                    foreach (OrderLineTax tax in this.Taxes)
                    {
                        // Each tax is pointed back to this order line so the relationship is set
                        // on both sides.
                        var taxData = tax.DataObject;
                        taxData.OrderLine = orderLineData;
                        orderLineData.Taxes.Add(taxData);
                    }
                }

                return orderLineData;
            }

            set
            {
                // A null data object leaves this object unchanged.
                if (value == null)
                {
                    return;
                }

                this.Description = value.Description;
                this.Discount = value.Discount;
                this.ItemExternalId = value.ItemExternalId;
                this.ItemId = value.ItemId;
                this.ItemNo = value.ItemNo;
                this.ItemName = value.ItemName;
                this.ItemNumber = value.ItemNumber;
                this.Price = value.Price;
                this.Quantity = value.Quantity;
                // value.Order must not be null, or this throws.
                this.OrderId = value.Order.Id;
                this.SubscriptionId = value.SubscriptionId;
                // The setter is the only place in this class that fills Id and OrderId, so a round
                // trip through the getter does not carry them.
                this.Id = value.Id;
                this.ProrateCoeficient = value.ProrateCoeficient;
                // A null or empty tax list leaves the current Taxes as they were.
                if (value.Taxes != null && value.Taxes.Count > 0)
                {
                    // Taxes and attributes are appended to the existing lists, so setting
                    // DataObject twice duplicates them.
                    foreach (OrderLineTaxData tax in value.Taxes)
                    {
                        // Each tax entity is converted through the OrderLineTax DataObject setter.
                        this.Taxes.Add(new OrderLineTax { DataObject = tax });
                    }
                }

                if (value.CustomAttributes != null && value.CustomAttributes.Count > 0)
                {
                    foreach (OrderLineCustomAttributeData attribute in value.CustomAttributes)
                    {
                        this.CustomAttributes.Add(
                            new OrderLineCustomAttribute(attribute.ItemNo, attribute.Name, attribute.Value));
                    }
                }
            }
        }

        /// <summary>
        /// Writes into an existing entity instead of creating one. Like the getter, it leaves Id
        /// and OrderId alone. A null dataObject throws on the first assignment. Any child entities
        /// the target held are dropped when the lists are replaced.
        /// </summary>
        public void UpdateDataObject(OrderLineData dataObject)
        {
            dataObject.Description = this.Description;
            dataObject.Discount = this.Discount;
            dataObject.ItemExternalId = this.ItemExternalId;
            dataObject.ItemId = this.ItemId;
            dataObject.ItemNo = this.ItemNo;
            dataObject.ItemName = this.ItemName;
            dataObject.ItemNumber = this.ItemNumber;
            dataObject.Price = this.Price;
            dataObject.Quantity = this.Quantity;
            dataObject.SubscriptionId = this.SubscriptionId;
            dataObject.ProrateCoeficient = this.ProrateCoeficient;
            dataObject.CustomAttributes = new List<OrderLineCustomAttributeData>();
            if (this.CustomAttributes != null)
            {
                foreach (OrderLineCustomAttribute attribute in this.CustomAttributes)
                {
                    dataObject.CustomAttributes.Add(
                        new OrderLineCustomAttributeData(
                            attribute.ItemNo, attribute.Name, attribute.Value, dataObject));
                }
            }
            dataObject.Taxes = new List<OrderLineTaxData>();
            if (this.Taxes != null)
            {
                foreach (OrderLineTax tax in this.Taxes)
                {
                    // Unlike the getter, the tax data objects here are not pointed back to
                    // dataObject.
                    dataObject.Taxes.Add(tax.DataObject);
                }
            }
        }

        /// <summary>
        /// Net unit price, with Discount taken as an amount and not a percentage: Price 120 and
        /// Discount 20 give 100.
        /// </summary>
        public decimal ItemSubtotal()
        {
            return this.Price - this.Discount;
        }

        /// <summary>
        /// Amount-only taxes are taken on the net price; every other tax is taken on the net price
        /// plus all taxes already counted, each rounded to cents. For net 100 at 10% amount-only
        /// and 5% other: 10 + 5.50 = 15.50.
        /// </summary>
        public decimal ItemTaxAmount()
        {
            decimal totalTaxAbsolute = 0;
            decimal totalTaxRelative = 0;
            // Taxes that are not amount-only are kept in list order, because each one compounds on
            // the taxes counted before it.
            List<decimal> relativeTaxls = new List<decimal>();

            // Taxes must not be null.
            foreach (var tax in this.Taxes)
            {
                if (tax.ApplyToAmountOnly)
                {
                    // Each tax is rounded on its own to two places, away from zero. For example, a
                    // raw 0.125 becomes 0.13 before it is added.
                    totalTaxAbsolute += Math.Round(((this.Price - this.Discount) * tax.Percent) / 100, 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    relativeTaxls.Add(tax.Percent);
                }
            }

            foreach (decimal relativeTax in relativeTaxls)
            {
                // The base grows with each tax already added, so order matters. Two 5% taxes on
                // net 100 give 5.00, then 5% of 105 = 5.25, for 10.25 in total.
                totalTaxRelative += Math.Round((((this.Price - this.Discount) + totalTaxAbsolute + totalTaxRelative) * relativeTax) / 100, 2, MidpointRounding.AwayFromZero);
            }

            // With no taxes both sums stay 0, so the result is 0.
            return totalTaxAbsolute + totalTaxRelative;
        }
        #endregion
    }
}
