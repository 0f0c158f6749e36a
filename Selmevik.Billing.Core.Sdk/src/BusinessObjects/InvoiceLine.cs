/*
 * Converts an invoice line between this serializable business object and the InvoiceLineData
 * entity in both directions, including its custom attributes, taxes and usages, and computes its
 * subtotal, tax and taxed unit price. The constructor creates the attribute and tax lists, and the
 * DataObject setter appends to them, so a line built by the constructor and then loaded from an
 * entity starts with exactly the entity's attributes and taxes. Usages are replaced on each load
 * instead. The getter builds a fresh entity, while UpdateDataObject overwrites the fields and
 * collections of an existing one in place.
 */
namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    using Selmevik.Billing.Core.DataLayer.Entities;

    /// <summary>
    /// This business object contains implementation of the <see cref="InvoiceLine" /> service class and all other 
    /// business functionality related to it.
    /// </summary>
    [DataContract]
    public class InvoiceLine : IBusinessObject<InvoiceLineData>
    {
        // Helper list used when returning sorted list of attributes.
        private List<InvoiceLineCustomAttribute> customAttributes;

        /// <summary>
        /// Orders attributes by ItemNo ascending, using int comparison; attributes with equal
        /// ItemNo have no defined relative order.
        /// </summary>
        private static Comparison<InvoiceLineCustomAttribute> comparisonDelegate = new Comparison<InvoiceLineCustomAttribute>(
                (InvoiceLineCustomAttribute a1, InvoiceLineCustomAttribute a2) =>
                {
                    return a1.ItemNo.CompareTo(a2.ItemNo);
                });

        /// <summary>
        /// C'tor
        /// </summary>
        public InvoiceLine()
        {
            // These lists exist from construction so the DataObject setter can Add to them without
            // a null check; Usages is not created here and stays null until the setter runs or a
            // caller assigns it.
            this.CustomAttributes = new List<InvoiceLineCustomAttribute>();
            this.Taxes = new List<InvoiceLineTax>();
        }

        #region Service Properties

        [DataMember]
        public Guid Id { get; protected set; }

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
        public bool Recurring { get; set; }

        [DataMember]
        public int RenewalPeriod { get; set; }

        [DataMember]
        public string RenewalPeriodUnit { get; set; }

        [DataMember]
        public decimal Price { get; set; }

        [DataMember]
        public decimal Discount { get; set; }

        [DataMember]
        public decimal Quantity { get; set; }

        [DataMember]
        public Guid InvoiceId { get; set; }

        [DataMember]
        public bool IsProRated { get; set; }

        [DataMember]
        public IList<InvoiceLineItemUsage> Usages { get; set; }

        /// <summary>
        ///  Returns attributes sorted by item no.
        /// </summary>
        [DataMember]
        public List<InvoiceLineCustomAttribute> CustomAttributes
        {
            get
            {
                if (this.customAttributes != null)
                {
                    // Sort runs in place on every read, so it reorders the list instance the
                    // caller assigned. List.Sort is not stable, so attributes sharing an ItemNo
                    // may change order between reads.
                    this.customAttributes.Sort(comparisonDelegate);
                }
                return this.customAttributes;
            }
            set
            {
                this.customAttributes = value;
            }
        }

        [DataMember]
        public List<InvoiceLineTax> Taxes { get; set; }

        #endregion

        #region double-way Entity Generators

        public InvoiceLineData DataObject
        {
            get
            {
                // Id and InvoiceId are not passed, so the new entity does not carry them from this
                // object.
                InvoiceLineData l = new InvoiceLineData(this.Description, this.ItemNo, this.ItemId, this.ItemName, this.ItemNumber, this.ItemExternalId, this.Recurring, this.RenewalPeriod, this.RenewalPeriodUnit, this.Price, this.Discount, this.Quantity);

                l.IsProRated = this.IsProRated;

                l.CustomAttributes = new List<InvoiceLineCustomAttributeData>();

                if (this.CustomAttributes != null)
                {
                    foreach (InvoiceLineCustomAttribute attribute in this.CustomAttributes)
                    {
                        // Each attribute entity gets a back-reference to the new line entity l.
                        l.CustomAttributes.Add(new InvoiceLineCustomAttributeData(attribute.ItemNo, attribute.Name, attribute.Value, l));
                    }
                }

                l.Taxes = new List<InvoiceLineTaxData>();

                if (this.Taxes != null)
                {
                    foreach (InvoiceLineTax tax in this.Taxes)
                    {
                        InvoiceLineTaxData td = tax.DataObject;
                        // The tax entity is pointed at the new line before it is added, so the tax
                        // belongs to l rather than to any earlier line.
                        td.InvoiceLine = l;
                        l.Taxes.Add(td);
                    }
                }

                l.Usages = new List<InvoiceLineItemUsageData>();

                if (this.Usages != null)
                {
                    foreach (InvoiceLineItemUsage u in this.Usages)
                    {
                        InvoiceLineItemUsageData ud = u.DataObject;
                        ud.InvoiceLine = l;
                        l.Usages.Add(ud);
                    }
                }

                return l;
            }
            set
            {
                if (value == null)
                {
                    return;
                }

                // Id has a protected setter, so apart from subclasses, loading from an entity is
                // how it is set. value.Invoice must be non-null, or reading its Id throws.
                this.Id = value.Id;
                this.Description = value.Description;
                this.InvoiceId = value.Invoice.Id;
                this.ItemExternalId = value.ItemExternalId;
                this.ItemName = value.ItemName;
                this.ItemNo = value.ItemNo;
                this.ItemId = value.ItemId;
                this.ItemNumber = value.ItemNumber;
                this.Recurring = value.Recurring;
                this.RenewalPeriod = value.RenewalPeriod;
                this.RenewalPeriodUnit = value.RenewalPeriodUnit;
                this.Price = value.Price;
                this.Discount = value.Discount;
                this.Quantity = value.Quantity;
                this.IsProRated = value.IsProRated;

                // Loaded taxes are added to whatever Taxes already holds, so Taxes must not be
                // null here.
                if (value.Taxes != null && value.Taxes.Count > 0)
                {
                    foreach (InvoiceLineTaxData tax in value.Taxes)
                    {
                        InvoiceLineTax bizTax = new InvoiceLineTax();
                        bizTax.DataObject = tax;

                        this.Taxes.Add(bizTax);
                    }
                }

                if (value.CustomAttributes != null && value.CustomAttributes.Count > 0)
                {
                    foreach (InvoiceLineCustomAttributeData attribute in value.CustomAttributes)
                    {
                        this.CustomAttributes.Add(new InvoiceLineCustomAttribute(attribute.ItemNo, attribute.Name, attribute.Value));
                    }
                }

                // Unlike taxes and attributes, usages are replaced with a new list rather than
                // appended.
                this.Usages = new List<InvoiceLineItemUsage>();

                if (value.Usages != null)
                {
                    foreach (InvoiceLineItemUsageData usage in value.Usages)
                    {
                        InvoiceLineItemUsage u = new InvoiceLineItemUsage();

                        u.DataObject = usage;
                        // InvoiceLineId is set after the DataObject assignment, so this line's Id
                        // is the value the usage ends up with.
                        u.InvoiceLineId = this.Id;

                        this.Usages.Add(u);
                    }
                }
            }
        }

        /// <summary>
        /// Update an existing data object (mapped to a database entity) with local attribute values.
        /// </summary>
        /// <param name="dataObject">Data object (mapped to a database entity) to update</param>
        public void UpdateDataObject(InvoiceLineData dataObject)
        {
            if (dataObject == null)
            {
                return;
            }

            dataObject.Description = this.Description;
            dataObject.ItemExternalId = this.ItemExternalId;
            dataObject.Price = this.Price;
            dataObject.Discount = this.Discount;
            dataObject.Quantity = this.Quantity;
            dataObject.ItemId = this.ItemId;
            dataObject.ItemNo = this.ItemNo;
            dataObject.ItemName = this.ItemName;
            dataObject.ItemNumber = this.ItemNumber;
            dataObject.Recurring = this.Recurring;
            dataObject.RenewalPeriod = this.RenewalPeriod;
            dataObject.RenewalPeriodUnit = this.RenewalPeriodUnit;
            dataObject.IsProRated = this.IsProRated;

            // The entity's attribute and tax collections are replaced by new lists rebuilt from
            // this object. Id, InvoiceId and Usages on the entity are left unchanged.
            dataObject.CustomAttributes = new List<InvoiceLineCustomAttributeData>();

            if (this.CustomAttributes != null)
            {
                foreach (InvoiceLineCustomAttribute attribute in this.CustomAttributes)
                {
                    dataObject.CustomAttributes.Add(new InvoiceLineCustomAttributeData(attribute.ItemNo, attribute.Name, attribute.Value, dataObject));
                }
            }

            dataObject.Taxes = new List<InvoiceLineTaxData>();

            if (this.Taxes != null)
            {
                foreach (InvoiceLineTax tax in this.Taxes)
                {
                    // Here the tax entities are added without setting their InvoiceLine reference,
                    // unlike in the DataObject getter.
                    dataObject.Taxes.Add(tax.DataObject);
                }
            }
        }

        public decimal ItemSubtotal()
        {
            // Rounds once on the line total rather than per unit. Example: Quantity 3, Price
            // 10.005, Discount 0 gives 30.015, which rounds to 30.02.
            return Math.Round((this.Quantity * (this.Price - this.Discount)), 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Computes the tax for the whole line. Amount-only taxes apply to the discounted unit
        /// price. The remaining taxes compound in list order, each applying to the price plus all
        /// tax so far. Example: Price 100, Discount 0, taxes of 10% amount-only, then 5% and 20%.
        /// Amount-only gives 10. The 5% applies to 110 and gives 5.5. The 20% applies to 115.5 and
        /// gives 23.1. The result is Quantity × 38.6. Taxes must not be null.
        /// </summary>
        public decimal ItemTaxAmount()
        {
            decimal taxAmountOnly = new decimal(0), taxNoBase = new decimal(0);
            List<decimal> taxPercentages = new List<decimal>();

            foreach (var t in Taxes)
            {
                if (t.ApplyToAmountOnly)
                {
                    // Rounding happens per tax per unit, before multiplying by Quantity.
                    taxAmountOnly += Math.Round((((this.Price - this.Discount) * t.Percent) / 100), 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    taxPercentages.Add(t.Percent);
                }
            }

            foreach (var t in taxPercentages)
            {
                // taxNoBase is part of the base for each later percentage, so the order of the
                // non-amount-only taxes changes the result.
                taxNoBase += Math.Round((((this.Price - this.Discount + taxAmountOnly + taxNoBase) * t) / 100), 2, MidpointRounding.AwayFromZero);
            }

            return this.Quantity * (taxAmountOnly + taxNoBase);
        }

        /// <summary>
        /// Uses the same tax scheme as ItemTaxAmount, but ignores Discount and Quantity, so it
        /// returns the taxed price of one undiscounted unit. With the example taxes above and Price
        /// 100, it returns 138.6.
        /// </summary>
        public decimal PriceWithTax()
        {
            decimal taxAmountOnly = new decimal(0), taxNoBase = new decimal(0);
            List<decimal> taxPercentages = new List<decimal>();

            foreach (var t in Taxes)
            {
                if (t.ApplyToAmountOnly)
                {
                    taxAmountOnly += Math.Round(((this.Price * t.Percent) / 100), 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    taxPercentages.Add(t.Percent);
                }
            }

            foreach (var t in taxPercentages)
            {
                // Each compounded tax applies to the price plus the amount-only taxes and the
                // compounded taxes already added.
                taxNoBase += Math.Round((((this.Price + taxAmountOnly + taxNoBase) * t) / 100), 2, MidpointRounding.AwayFromZero);
            }

            return this.Price + taxAmountOnly + taxNoBase;
        }

        #endregion
    }
}
