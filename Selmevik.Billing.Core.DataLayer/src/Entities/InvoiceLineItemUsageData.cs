/*
 * Records one counter reading on an invoice line: the counter id, name and unit copied as plain
 * values, the price range applied, the measured value and the resulting price. There is no Equals
 * override, so instances compare by reference.
 */
using System;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    public class InvoiceLineItemUsageData : IDataObject
    {
        public virtual Guid Id { get; set; }
        public virtual InvoiceLineData InvoiceLine { get; set; }
        public virtual string CounterId { get; set; }
        public virtual string CounterName { get; set; }
        public virtual decimal CounterUnitValue { get; set; }
        public virtual string CounterUnitName { get; set; }
        public virtual string RangeName { get; set; }
        public virtual decimal RangePrice { get; set; }
        public virtual decimal CounterValue { get; set; }
        public virtual decimal Price { get; set; }
    }
}
