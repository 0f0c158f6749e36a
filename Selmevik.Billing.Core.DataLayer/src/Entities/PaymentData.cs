/*
 * Payment entity that links an amount and payment method to an invoice, and optionally to a second
 * invoice in NewInvoice, with currency, batch and transaction references. The constructors set the
 * document id, amount, status and invoice reference number, stamp both timestamps from one clock
 * read, start CustomAttributes empty and make PaymentTransactionId an empty string rather than
 * null. Equality and hashing use Id.
 */
using System;
using System.Collections.Generic;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// Domain object that represents billing payments
    /// </summary>
    [Serializable]
    public class PaymentData : IDataObject
    {
        /// <summary>
        /// Private setter: code outside this class cannot assign Id.
        /// </summary>
        public virtual Guid Id { get; private set; }
        public virtual PaymentMethodData PaymentMethod { get; set; }
        public virtual Guid CreatedByAccount { get; set; }
        public virtual string Description { get; set; }
        public virtual string DocumentId { get; set; }
        public virtual DateTime CreatedTime { get; set; }
        public virtual DateTime LastChangeTime { get; set; }
        public virtual decimal Amount { get; set; }
        public virtual IList<PaymentCustomAttributeData> CustomAttributes { get; set; }
        public virtual InvoiceData Invoice { get; set; }
        public virtual InvoiceData NewInvoice { get; set; }

        public virtual int Status { get; set; }
        public virtual string InvoiceReferenceNumber { get; set; }

        public virtual CurrencyData Currency { get; set; }

        public virtual string BatchId { get; set; }

        public virtual string PaymentTransactionId { get; set; }

        /// <summary>
        /// Defaults are an empty DocumentId and InvoiceReferenceNumber, with zero Amount and
        /// Status.
        /// </summary>
        public PaymentData()
            : this(Guid.Empty, string.Empty, 0, 0, string.Empty)
        {
        }

        public PaymentData(Guid id, string documentId, decimal amount, int status, string invoiceReferenceNumber)
        {
            DocumentId = documentId;
            Amount = amount;
            Status = status;
            InvoiceReferenceNumber = invoiceReferenceNumber;

            CreatedTime = LastChangeTime = DateTime.Now;
            CustomAttributes = new List<PaymentCustomAttributeData>();
            PaymentTransactionId = string.Empty;
        }

        /// <summary>
        /// Check if equal
        /// </summary>
        /// <param name="obj">Object to check with this</param>
        /// <returns>True or False</returns>
        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(this, obj)) return true;
            // The exact runtime type must match, so a subclass instance with the same Id is not
            // equal.
            if (obj == null || obj.GetType() != this.GetType()) return false;
            PaymentData other = (PaymentData)obj;
            return this.Id == other.Id;
        }

        public override int GetHashCode()
        {
            // Example: a Guid hash of 10 gives 27 * 57 * 10 = 15390.
            int result = 57;
            result = 27 * result * (this.Id.GetHashCode());
            return result;
        }
    }
}
