/*
 * Holds a credited invoice with its lines and custom attributes, and maps it to and from
 * CreditedInvoiceData. CreditedTotal is computed from the lines and never stored. The getter
 * stamps both timestamps with the current time. The setter copies CreatedTime and sets
 * LastChangeTime to now. UpdateDataObject overwrites the scalar fields of an existing entity and
 * rebuilds its collections. The nested Invoice is converted through its own DataObject in both
 * directions, and its Id is copied explicitly.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Selmevik.Billing.Core.DataLayer.Entities;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects {
    [DataContract]
    public class CreditedInvoice : IBusinessObject<CreditedInvoiceData> {
        /// <summary>
        /// Starting with empty lists lets CreditedTotal and both mapping directions work on a new
        /// instance without null checks.
        /// </summary>
        public CreditedInvoice() {
            this.InvoiceLines = new List<CreditedInvoiceLine>();
            this.CustomAttributes = new List<CreditedInvoiceCustomAttribute>();
        }

        #region IBusinessObject Members
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public Guid AccountId { get; set; }

        [DataMember]
        public Guid CreatedByAccountId { get; set; }

        [DataMember]
        public String Description { get; set; }

        [DataMember]
        public DateTime CreatedTime { get; set; }

        [DataMember]
        public DateTime LastChangeTime { get; set; }

        [DataMember]
        public DateTime InvoiceDate { get; set; }
        
        [DataMember]
        public String Notes { get; set; }

        [DataMember]
        public String Number { get; set; }

        [DataMember]
        public String RenderedContent { get; set; }

        [DataMember]
        public Guid TemplateId { get; set; }

        [DataMember]
        public decimal Total { get; set; }

        [DataMember]
        public decimal Subtotal { get; set; }

        [DataMember]
        public String Currency { get; set; }
        
        [DataMember]
        public string Tax1Name { get; set; }

        [DataMember]
        public decimal Tax1Total { get; set; }

        [DataMember]
        public decimal Tax1CreditedSum { get; set; }

        [DataMember]
        public string Tax2Name { get; set; }

        [DataMember]
        public decimal Tax2Total { get; set; }

        [DataMember]
        public decimal Tax2CreditedSum { get; set; }

        [DataMember]
        public CreditedInvoiceStatus Status { get; set; }

        [DataMember]
        public CreditedInvoiceSendStatus SendStatus { get; set; }

        [DataMember]
        public List<CreditedInvoiceCustomAttribute> CustomAttributes { get; set; }

        [DataMember]
        public List<CreditedInvoiceLine> InvoiceLines { get; set; }

        [DataMember]
        public string ReferenceNumber { get; set; }

        [DataMember]
        public Invoice Invoice { get; set; }

		/// <summary>
		/// Two lines with Credit 100 and credited tax 25, and Credit 40 and credited tax 10, give
		/// 175. No lines give 0. InvoiceLines must be non-null, which the constructor and the
		/// DataObject setter both ensure.
		/// </summary>
		[DataMember]
		public decimal CreditedTotal
		{
			get
			{
				decimal creditedTotal = 0;
				this.InvoiceLines.ForEach(line => creditedTotal += line.Credit + line.ItemCreditedTaxAmount());
				return creditedTotal;
			}

			// The empty setter lets data-contract deserialization assign the member, but the
			// incoming value is dropped and the total is recomputed from the lines on the next
			// read.
			set
			{
			}
		}

        /// <summary>
        /// Each read builds a new entity whose CreatedTime and LastChangeTime are the moment of the
        /// read, not the stored values. Id and TemplateId are not copied, and Invoice must be
        /// non-null.
        /// </summary>
        public CreditedInvoiceData DataObject {
            get
            {
                CreditedInvoiceData dataObject = new CreditedInvoiceData()
                {
                    CreatedTime = DateTime.Now,
                    Description = this.Description,
                    LastChangeTime = DateTime.Now,
                    Notes = this.Notes,
                    Number = this.Number,
                    RenderedContent = this.RenderedContent,
                    CreatedByAccount = this.CreatedByAccountId,
                    Account = this.AccountId,
                    Total = this.Total,
                    Subtotal = this.Subtotal,
                    Currency = this.Currency,
                    Status = (int)this.Status,
                    SendStatus = (int)this.SendStatus,
                    InvoiceDate = this.InvoiceDate,
                    Tax1Name = this.Tax1Name,
                    Tax1Total = this.Tax1Total,
                    Tax1CreditedSum = this.Tax1CreditedSum,
                    Tax2Name = this.Tax2Name,
                    Tax2Total = this.Tax2Total,
                    Tax2CreditedSum = this.Tax2CreditedSum,
                    ReferenceNumber = this.ReferenceNumber,
                    Invoice = this.Invoice.DataObject
                };

                // This sets the nested invoice entity's Id from this object whatever
                // Invoice.DataObject copies, so the credit stays tied to its original invoice.
                dataObject.Invoice.Id = this.Invoice.Id;

                dataObject.CustomAttributes = new List<CreditedInvoiceCustomAttributeData>();
                if (this.CustomAttributes != null) {
                    foreach (CreditedInvoiceCustomAttribute invoiceCa in this.CustomAttributes) {
                        // Each attribute entity is built from item number, name and value, with
                        // the new parent passed in directly.
                        dataObject.CustomAttributes.Add(new CreditedInvoiceCustomAttributeData(invoiceCa.ItemNo, invoiceCa.Name, invoiceCa.Value, dataObject));
                    }
                }

                dataObject.InvoiceLines = new List<CreditedInvoiceLineData>();
                if (this.InvoiceLines != null) {
                    foreach (CreditedInvoiceLine line in this.InvoiceLines) {                        
                        CreditedInvoiceLineData lineData = line.DataObject;
                        // Each converted line is pointed at the parent entity built in this call
                        // before it is added.
                        lineData.Invoice = dataObject;
                        dataObject.InvoiceLines.Add(lineData);
                    }
                }

                return dataObject;
            }
            set
            {
                // A null entity is ignored and leaves every current value in place.
                if (value == null)
                    return;

                this.Id = value.Id;
                // A missing template is represented as Guid.Empty.
                this.TemplateId = value.Template == null ? Guid.Empty : value.Template.Id;
                this.CreatedByAccountId = value.CreatedByAccount;
                this.AccountId = value.Account;
                this.Total = value.Total;
                this.Subtotal = value.Subtotal;
                this.Currency = value.Currency;
                this.RenderedContent = value.RenderedContent;
                this.Number = value.Number;
                this.Notes = value.Notes;
                this.Description = value.Description;
                this.Status = (CreditedInvoiceStatus)value.Status;
                this.SendStatus = (CreditedInvoiceSendStatus)value.SendStatus;
                this.InvoiceDate = value.InvoiceDate;
                this.Tax1Name = value.Tax1Name;
                this.Tax1Total = value.Tax1Total;
                this.Tax1CreditedSum = value.Tax1CreditedSum;
                this.Tax2Name = value.Tax2Name;
                this.Tax2Total = value.Tax2Total;
                this.Tax2CreditedSum = value.Tax2CreditedSum;
                this.ReferenceNumber = value.ReferenceNumber;
                // value.Invoice must be non-null; its Id is copied again after conversion so the
                // wrapped invoice always carries it.
                this.Invoice = new Invoice() { DataObject = value.Invoice };
                this.Invoice.Id = value.Invoice.Id;
                this.CreatedTime = value.CreatedTime;
                // CreatedTime comes from the entity, but LastChangeTime is set to the moment the
                // entity is loaded.
                this.LastChangeTime = DateTime.Now;

                // Both lists are replaced, not merged; null collections on the entity leave empty
                // lists.
                this.CustomAttributes = new List<CreditedInvoiceCustomAttribute>();
                if (value.CustomAttributes != null) {
                    foreach (CreditedInvoiceCustomAttributeData ca in value.CustomAttributes) {
                        this.CustomAttributes.Add(new CreditedInvoiceCustomAttribute() { DataObject = ca });
                    }
                }

                this.InvoiceLines = new List<CreditedInvoiceLine>();
                if (value.InvoiceLines != null) {
                    foreach (CreditedInvoiceLineData line in value.InvoiceLines) {
                        this.InvoiceLines.Add(new CreditedInvoiceLine() { DataObject = line });
                    }
                }
            }
        }

        /// <summary>
        /// dataObject must be non-null, because it is not checked. The entity's Id, CreatedTime,
        /// template and Invoice are left as they are, and only the remaining fields and the two
        /// collections are overwritten.
        /// </summary>
        public void UpdateDataObject(CreditedInvoiceData dataObject) {
            dataObject.Description = this.Description;
            dataObject.LastChangeTime = DateTime.Now;
            dataObject.Notes = this.Notes;
            dataObject.Number = this.Number;
            dataObject.RenderedContent = this.RenderedContent;
            dataObject.Total = this.Total;
            dataObject.Subtotal = this.Subtotal;
            dataObject.Currency = this.Currency;
            dataObject.LastChangeTime = DateTime.Now;
            dataObject.Account = this.AccountId;
            dataObject.CreatedByAccount = this.CreatedByAccountId;
            dataObject.Status = (int)this.Status;
            dataObject.SendStatus = (int)this.SendStatus;
            dataObject.InvoiceDate = this.InvoiceDate;
            dataObject.Tax1Name = this.Tax1Name;
            dataObject.Tax1Total = this.Tax1Total;
            dataObject.Tax1CreditedSum = this.Tax1CreditedSum;
            dataObject.Tax2Name = this.Tax2Name;
            dataObject.Tax2Total = this.Tax2Total;
            dataObject.Tax2CreditedSum = this.Tax2CreditedSum;
            dataObject.ReferenceNumber = this.ReferenceNumber;

            // A null collection is created and an existing one is cleared, so old attribute rows
            // never survive next to the new ones.
            if (dataObject.CustomAttributes == null) {
                dataObject.CustomAttributes = new List<CreditedInvoiceCustomAttributeData>();
            } else {
                dataObject.CustomAttributes.Clear();
            }

            if (this.CustomAttributes != null) {
                foreach (CreditedInvoiceCustomAttribute ca in this.CustomAttributes) {
                    dataObject.CustomAttributes.Add(new CreditedInvoiceCustomAttributeData(ca.ItemNo, ca.Name, ca.Value, dataObject));
                }
            }

            // Lines are handled the same way, and every line is rebuilt from this object's current
            // lines and linked to this entity.
            if (dataObject.InvoiceLines == null) {
                dataObject.InvoiceLines = new List<CreditedInvoiceLineData>();
            } else {
                dataObject.InvoiceLines.Clear();
            }

            if (this.InvoiceLines != null) {
                foreach (CreditedInvoiceLine line in this.InvoiceLines) {
                    CreditedInvoiceLineData lineData = line.DataObject;
                    lineData.Invoice = dataObject;
                    dataObject.InvoiceLines.Add(lineData);
                }
            }
        }
        #endregion
    }
}
