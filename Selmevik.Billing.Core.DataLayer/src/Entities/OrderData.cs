/*
 * Order header that keeps totals, two named tax totals, status and currency, along with reseller
 * and customer contact details copied into string fields. The constructor stamps CreatedTime and
 * LastChangeTime from one shared DateTime.Now reading and starts the custom attribute, order line
 * and notification lists empty, so callers can add to them at once. Equality and hashing rest on
 * Id alone, after a runtime-type check.
 */
using System;
using System.Collections.Generic;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// OrderData
    /// </summary>
    [Serializable]
    public class OrderData : IDataObject
    {
        /// <summary>
        /// OrderData constructor
        /// </summary>
        public OrderData()
        {
            // The chained assignment reads the clock once, so both timestamps start identical,
            // unlike InvoiceLineData, where two reads can differ.
            CreatedTime = LastChangeTime = DateTime.Now;
            // Each list starts empty rather than null, so code that reads these lists on a new
            // order gets zero items instead of a NullReferenceException.
            CustomAttributes = new List<OrderCustomAttributeData>();
            OrderLines = new List<OrderLineData>();
            Notifications = new List<OrderNotificationData>();
        }

        /// <summary>
        /// Id has a public setter, so it can be assigned directly, unlike the entities here whose
        /// Id setter is private.
        /// </summary>
        public virtual Guid Id { get; set; }
        public virtual string Number { get; set; }
        public virtual Guid CustomerId { get; set; }
        public virtual Guid ResellerId { get; set; }
        public virtual Guid CreatedByAccountId { get; set; }
        public virtual string Description { get; set; }
        public virtual DateTime CreatedTime { get; set; }
        public virtual DateTime LastChangeTime { get; set; }
        public virtual DateTime OrderDate { get; set; }
        public virtual IList<OrderCustomAttributeData> CustomAttributes { get; set; }
        public virtual IList<OrderLineData> OrderLines { get; set; }
        public virtual IList<OrderNotificationData> Notifications { get; set; }
        public virtual decimal Total { get; set; }
        public virtual decimal Subtotal { get; set; }
        public virtual decimal Tax1Total { get; set; }
        public virtual string Tax1Name { get; set; }
        public virtual decimal Tax2Total { get; set; }
        public virtual string Tax2Name { get; set; }
        public virtual int Status { get; set; }
        public virtual string Currency { get; set; }

        /// <summary>
        /// The reseller and customer fields are copied values held on the order itself, separate
        /// from the CustomerId and ResellerId keys.
        /// </summary>
        public virtual string ResellerCompanyName { get; set; }
        public virtual string CustomerName { get; set; }
        public virtual string CustomerCompanyName { get; set; }
        public virtual string CustomerCompanyNumber { get; set; }
        public virtual string CustomerLegalNumber { get; set; }
        public virtual string CustomerFirstName { get; set; }
        public virtual string CustomerLastName { get; set; }
        public virtual string CustomerAddress { get; set; }
        public virtual string CustomerAddress2 { get; set; }
        public virtual string CustomerCity { get; set; }
        public virtual string CustomerZip { get; set; }
        public virtual string CustomerCountry { get; set; }
        public virtual string CustomerEmail { get; set; }
        public virtual string CustomerPhone { get; set; }
        public virtual string CustomerMobile { get; set; }
        public virtual string CustomerFax { get; set; }

        /// <summary>
        /// The Billing group mirrors the contact fields above as a second address set.
        /// </summary>
        public virtual string CustomerBillingAddress { get; set; }
        public virtual string CustomerBillingAddress2 { get; set; }
        public virtual string CustomerBillingCity { get; set; }
        public virtual string CustomerBillingZip { get; set; }
        public virtual string CustomerBillingCountry { get; set; }
        public virtual string CustomerBillingEmail { get; set; }
        public virtual string CustomerBillingPhone { get; set; }
        public virtual string CustomerBillingMobile { get; set; }
        public virtual string CustomerBillingFax { get; set; }

        public virtual string OrderType { get; set; }
        public virtual decimal DiscountTotal { get; set; }

        /// <summary>
        /// Check if equal
        /// </summary>
        /// <param name="obj">Object to check with this</param>
        /// <returns>True or False</returns>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            // GetType is compared exactly, so an instance of a subclass never equals an OrderData,
            // even with the same Id.
            if (obj == null || obj.GetType() != GetType()) return false;
            OrderData other = (OrderData)obj;
            return this.Id == other.Id;
        }

        public override int GetHashCode()
        {
            // Yields 1539 * Id.GetHashCode() with unchecked wraparound, so two orders that share
            // an Id hash alike, as Equals requires.
            int result = 57;
            result = 27 * result * (this.Id.GetHashCode());
            return result;
        }
    }
}
