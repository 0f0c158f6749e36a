/*
 * Entity for a credited invoice, holding header data, totals, two named taxes each with a total
 * and a credited sum, status codes, rendered content, custom attributes, lines and the InvoiceData
 * it refers to. Construction stamps both times, and equality and hashing depend on Id alone.
 */
using System;
using System.Collections.Generic;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    [Serializable]
    public class CreditedInvoiceData : IDataObject
    {
        public virtual Guid Id { get; set; }
        public virtual Guid CreatedByAccount { get; set; }
        public virtual Guid Account { get; set; }
        public virtual string Description { get; set; }
        public virtual DateTime CreatedTime { get; set; }
        public virtual DateTime LastChangeTime { get; set; }
        public virtual DateTime InvoiceDate { get; set; }
        public virtual string Notes { get; set; }
        public virtual string Number { get; set; }
        public virtual string RenderedContent { get; set; }
        public virtual TemplateData Template { get; set; }
        public virtual Decimal Total { get; set; }
        public virtual Decimal Subtotal { get; set; }
        public virtual string Currency { get; set; }
        public virtual string Tax1Name { get; set; }
        public virtual Decimal Tax1Total { get; set; }
        public virtual Decimal Tax1CreditedSum { get; set; }
        public virtual string Tax2Name { get; set; }
        public virtual Decimal Tax2Total { get; set; }
        public virtual Decimal Tax2CreditedSum { get; set; }
        public virtual int Status { get; set; }
        public virtual int SendStatus { get; set; }
        public virtual IList<CreditedInvoiceCustomAttributeData> CustomAttributes { get; set; }
        public virtual IList<CreditedInvoiceLineData> InvoiceLines { get; set; }
        public virtual string ReferenceNumber { get; set; }
        public virtual InvoiceData Invoice { get; set; }

        public CreditedInvoiceData()
        {
            // Local clock time, read twice, so the two values can differ slightly; values loaded
            // from the database replace them after construction.
            this.CreatedTime = DateTime.Now;
            this.LastChangeTime = DateTime.Now;
        }

        public override bool Equals(object obj)
        {
            if (this == obj) return true;
            // Comparing GetType exactly also makes a runtime proxy subclass unequal to a plain
            // instance of this class, even with the same Id.
            if (obj == null || obj.GetType() != GetType()) return false;


            var t = (CreditedInvoiceData)obj;

            // Two unsaved instances that still share a default Id compare equal here.
            return (Id == t.Id);
        }

        public override int GetHashCode()
        {
            var result = 57;
            // 27 * 57 is 1539, which is multiplied by Id's hash; int overflow wraps unless checked
            // arithmetic is on, and the result depends only on Id, matching Equals.
            result = (27 * result) * Id.GetHashCode();

            return result;
        }
    }
}
