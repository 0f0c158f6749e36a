/*
 * Holds one credited invoice line as a serializable object and converts it to and from the
 * data-layer CreditedInvoiceLineData entity, including its custom attributes and taxes. The
 * DataObject getter builds a new entity with child entities that point back to it, the setter
 * copies a loaded entity into this object, and UpdateDataObject writes values onto an existing
 * entity and replaces its child lists. ItemSubtotal, ItemTaxAmount and ItemCreditedTaxAmount
 * compute amounts from Quantity, Price, Discount, Credit and the Taxes list, each rounded to two
 * decimals. The DataObject setter appends children to the current lists, so calling it twice on
 * one object duplicates them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Principal;

using Selmevik.Billing.Core.DataLayer;
using Selmevik.Billing.Core.DataLayer.Entities;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    [DataContract]
    public class CreditedInvoiceLine : IBusinessObject<Selmevik.Billing.Core.DataLayer.Entities.CreditedInvoiceLineData>
    {
        /// <summary>
        /// Backing field for CustomAttributes, kept so the getter can sort the list when it is
        /// read.
        /// </summary>
        private List<CreditedInvoiceLineCustomAttribute> customAttributes;

        public CreditedInvoiceLine()
        {
            // Both lists start empty so the DataObject setter can Add to them directly;
            // ItemTaxAmount and ItemCreditedTaxAmount iterate Taxes without a null check and throw
            // NullReferenceException if Taxes is later set to null.
            this.CustomAttributes = new List<CreditedInvoiceLineCustomAttribute>();
            this.Taxes = new List<CreditedInvoiceLineTax>();
        }

        #region Properties
        /// <summary>
        /// The unique db id of this object.
        /// </summary>
        [DataMember]
        public Guid Id { get; private set; }
        
        /// <summary>
        /// Description
        /// </summary>
        [DataMember]
        public string Description { get; set; }
        
        /// <summary>
        /// ItemId
        /// </summary>
        [DataMember]
        public Guid ItemId { get; set; }
        
        /// <summary>
        /// ItemNo
        /// </summary>
        [DataMember]
        public int ItemNo { get; set; }
        
        /// <summary>
        /// ItemName
        /// </summary>
        [DataMember]
        public string ItemName { get; set; }
        
        /// <summary>
        /// ItemNumber
        /// </summary>
        [DataMember]
        public string ItemNumber { get; set; }
        
        /// <summary>
        /// ItemExternalId
        /// </summary>
        [DataMember]
        public string ItemExternalId { get; set; }
        
        /// <summary>
        /// Recurring
        /// </summary>
        [DataMember]
        public bool Recurring { get; set; }
        
        /// <summary>
        /// RenewalPeriod
        /// </summary>
        [DataMember]
        public int RenewalPeriod { get; set; }
        
        /// <summary>
        /// RenewalPeriodUnit
        /// </summary>
        [DataMember]
        public string RenewalPeriodUnit { get; set; }
        
        /// <summary>
        /// Quantity
        /// </summary>
        [DataMember]
        public decimal Quantity { get; set; }
        
        /// <summary>
        /// Price
        /// </summary>
        [DataMember]
        public decimal Price { get; set; }
        
        /// <summary>
        /// Discount
        /// </summary>
        [DataMember]
        public decimal Discount { get; set; }
        
        /// <summary>
        /// Credit
        /// </summary>
        [DataMember]
        public decimal Credit { get; set; }
        
        /// <summary>
        /// CreditedAmount
        /// </summary>
        [DataMember]
        public decimal CreditedAmount { get; set; }
        
        /// <summary>
        /// InvoiceId
        /// </summary>
        [DataMember]
        public Guid InvoiceId { get; set; }
        
        /// <summary>
        /// CreditedInvoiceLineCustomAttributes
        /// </summary>
        [DataMember]
        public List<CreditedInvoiceLineCustomAttribute> CustomAttributes
        {
            get
            {
                // Sorts the stored list in place by ItemNo on every read, so the caller's list is
                // reordered too; List.Sort is not stable, so attributes sharing an ItemNo may come
                // back in any order.
                if (this.customAttributes != null)
                    this.customAttributes.Sort((CreditedInvoiceLineCustomAttribute a1, CreditedInvoiceLineCustomAttribute a2) => { return a1.ItemNo.CompareTo(a2.ItemNo); });
                return this.customAttributes;
            }
            set
            {
                this.customAttributes = value;
            }
        }
        
        /// <summary>
        /// InvoiceTaxes
        /// </summary>
        [DataMember]
        public List<CreditedInvoiceLineTax> Taxes { get; set; }
        #endregion   
	         
       #region IBusinessObject<CreditedInvoiceLineData> Members

        /// <summary>
        /// The getter returns a new entity on each call; Id, InvoiceId and CreditedAmount are not
        /// copied onto it.
        /// </summary>
        public Selmevik.Billing.Core.DataLayer.Entities.CreditedInvoiceLineData DataObject
        {
            get
            {
                Selmevik.Billing.Core.DataLayer.Entities.CreditedInvoiceLineData creditedInvoiceLine = new Selmevik.Billing.Core.DataLayer.Entities.CreditedInvoiceLineData();
				creditedInvoiceLine.Description = this.Description;
				creditedInvoiceLine.ItemNo = this.ItemNo;
				creditedInvoiceLine.ItemId = this.ItemId;
				creditedInvoiceLine.ItemName = this.ItemName;
				creditedInvoiceLine.ItemNumber = this.ItemNumber;
				creditedInvoiceLine.ItemExternalId = this.ItemExternalId;
				creditedInvoiceLine.Recurring = this.Recurring;
				creditedInvoiceLine.RenewalPeriod = this.RenewalPeriod;
				creditedInvoiceLine.RenewalPeriodUnit = this.RenewalPeriodUnit;
				creditedInvoiceLine.Price = this.Price;
				creditedInvoiceLine.Discount = this.Discount;
				creditedInvoiceLine.Quantity = this.Quantity;
				creditedInvoiceLine.Credit = this.Credit;

                creditedInvoiceLine.CustomAttributes = new List<Selmevik.Billing.Core.DataLayer.Entities.CreditedInvoiceLineCustomAttributeData>();
                if (this.CustomAttributes != null)
                {
                    foreach (CreditedInvoiceLineCustomAttribute ca in CustomAttributes)
                    {
                        // Each attribute entity is given the new line entity as its parent through
                        // the constructor.
                        creditedInvoiceLine.CustomAttributes.Add(new Selmevik.Billing.Core.DataLayer.Entities.CreditedInvoiceLineCustomAttributeData(ca.ItemNo, ca.Name, ca.Value, creditedInvoiceLine));
                    }
                }               

                // Set InvoiceTaxes
                creditedInvoiceLine.Taxes = new List<Selmevik.Billing.Core.DataLayer.Entities.CreditedInvoiceLineTaxData>();
                if (this.Taxes != null)
                {
                    foreach (CreditedInvoiceLineTax tax in Taxes)
                    {
                        // The tax builds its own entity, and InvoiceLine is then set so the tax
                        // points to the line being built here.
                        Selmevik.Billing.Core.DataLayer.Entities.CreditedInvoiceLineTaxData taxData = tax.DataObject;
                        taxData.InvoiceLine = creditedInvoiceLine;
                        creditedInvoiceLine.Taxes.Add(taxData);
                    }
                }

                return creditedInvoiceLine;
            }
            set
            {
                // A null entity is ignored and leaves this object unchanged.
                if (value == null)
                    return;
                this.Id = value.Id;
                this.Description = value.Description;
                // value.Invoice is dereferenced, so the entity must have its Invoice loaded or
                // this throws NullReferenceException.
                this.InvoiceId = value.Invoice.Id;
                this.ItemExternalId = value.ItemExternalId;
                this.ItemName = value.ItemName;
                this.ItemNo = value.ItemNo;
                this.ItemId = value.ItemId;
                this.ItemNumber = value.ItemNumber;
                this.Recurring = value.Recurring;
                this.RenewalPeriod = value.RenewalPeriod;
                this.RenewalPeriodUnit = value.RenewalPeriodUnit;
                this.Quantity = value.Quantity;
                this.Price = value.Price;
                this.Discount = value.Discount;
                this.Credit = value.Credit;

                #region Invoice Taxes

                if (value.Taxes != null && value.Taxes.Count > 0)
                {
                    foreach (var t in value.Taxes)
                    {
                        // Added to the existing Taxes list rather than a new one, so any taxes
                        // already held stay in front of these.
                        Taxes.Add(new CreditedInvoiceLineTax { DataObject = t });
                    }
                }

                #endregion

                #region CustomAttributes

                if (value.CustomAttributes != null && value.CustomAttributes.Count > 0)
                {
                    foreach (var ca in value.CustomAttributes)
                    {
                        // Add goes through the sorting getter; attributes built this way keep the
                        // default Id because the entity's Id is not passed on.
                        CustomAttributes.Add(new CreditedInvoiceLineCustomAttribute(ca.ItemNo, ca.Name, ca.Value));
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Copies scalar fields onto an existing entity and replaces both child lists with newly
        /// built ones; a null entity is ignored, and Id and the invoice are left as they are.
        /// </summary>
        public void UpdateDataObject(Selmevik.Billing.Core.DataLayer.Entities.CreditedInvoiceLineData dataObject)
        {
            if (dataObject == null)
                return;
            dataObject.Description = this.Description;
            dataObject.ItemExternalId = this.ItemExternalId;
            dataObject.ItemId = this.ItemId;
            dataObject.ItemNo = this.ItemNo;
            dataObject.ItemName = this.ItemName;
            dataObject.ItemNumber = this.ItemNumber;
            dataObject.Recurring = this.Recurring;
            dataObject.RenewalPeriod = this.RenewalPeriod;
            dataObject.RenewalPeriodUnit = this.RenewalPeriodUnit;
            dataObject.Quantity = this.Quantity;
            dataObject.Price = this.Price;
            dataObject.Discount = this.Discount;
            dataObject.Credit = this.Credit;

            #region CustomAttributes

            dataObject.CustomAttributes = new List<Selmevik.Billing.Core.DataLayer.Entities.CreditedInvoiceLineCustomAttributeData>();
            if (this.CustomAttributes != null)
            {
                foreach (CreditedInvoiceLineCustomAttribute ca in CustomAttributes)
                {
                    // Each new attribute entity is linked to dataObject as its parent.
                    dataObject.CustomAttributes.Add(new Selmevik.Billing.Core.DataLayer.Entities.CreditedInvoiceLineCustomAttributeData(ca.ItemNo, ca.Name, ca.Value, dataObject));
                }
            }

            #endregion

            #region Invoice Taxes

            // taxes
            dataObject.Taxes = new List<Selmevik.Billing.Core.DataLayer.Entities.CreditedInvoiceLineTaxData>();
            if (Taxes != null && Taxes.Count > 0)
            {
                foreach (var at in Taxes)
                {
                    // Each tax builds a fresh entity through its own DataObject getter.
                    dataObject.Taxes.Add(at.DataObject);
                }
            }

            #endregion
        }

        public decimal ItemSubtotal()
        {
            // Discount is taken off the unit price before multiplying by Quantity, and Credit is
            // taken off afterwards; for example Quantity 3, Price 10.005, Discount 0 and Credit 0
            // give 30.015, which rounds away from zero to 30.02.
            return Math.Round(this.Quantity * (this.Price - this.Discount) - this.Credit, 2, MidpointRounding.AwayFromZero);
        }

        public decimal ItemTaxAmount()
        {
            // Amount-only taxes all use the line base, meaning Quantity times the discounted price
            // minus Credit. Compound taxes use that base plus all tax computed so far. For
            // example, with a base of 100, an amount-only 10% tax, then compound taxes of 5% and
            // 2%: the first gives 10.00, the second (100+10)×5% = 5.50, the third (100+10+5.5)×2%
            // = 2.31, for a total of 17.81.
            decimal taxAmount = 0;
            decimal compoundTaxAmount = 0;
            var compoundTaxes = new List<decimal>();
            foreach (var tax in Taxes)
            {
                if (tax.ApplyToAmountOnly)
                {
                    // Each tax is rounded on its own, and the base is not rounded first, so the
                    // sum can differ by a cent from taxing the rounded ItemSubtotal.
                    taxAmount += Math.Round((this.Quantity * (this.Price - this.Discount) - this.Credit) * tax.Percent / 100, 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    compoundTaxes.Add(tax.Percent);
                }
            }

            // Compound taxes are applied only after every amount-only tax, in their order in
            // Taxes, whatever their position among the amount-only ones.
            foreach (var tax in compoundTaxes)
            {
                compoundTaxAmount += Math.Round((this.Quantity * (this.Price - this.Discount) - this.Credit + taxAmount + compoundTaxAmount) * tax / 100, 2, MidpointRounding.AwayFromZero);
            }

            return taxAmount + compoundTaxAmount;
        }

        public decimal ItemCreditedTaxAmount()
        {
            // Works like ItemTaxAmount, but the base is Credit alone. For example, Credit 20 with
            // an amount-only 10% tax and a compound 5% tax gives 2.00 and then (20+2)×5% = 1.10,
            // for a total of 3.10.
            decimal taxAmount = 0;
            decimal compoundTaxAmount = 0;
            var compoundTaxes = new List<decimal>();
            foreach (var tax in Taxes)
            {
                if (tax.ApplyToAmountOnly)
                {
                    taxAmount += Math.Round((this.Credit) * tax.Percent / 100, 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    compoundTaxes.Add(tax.Percent);
                }
            }

            foreach (var tax in compoundTaxes)
            {
                compoundTaxAmount += Math.Round((this.Credit + taxAmount + compoundTaxAmount) * tax / 100, 2, MidpointRounding.AwayFromZero);
            }
            return taxAmount + compoundTaxAmount;
        }

		#endregion
    }
}
