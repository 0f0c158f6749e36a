/*
 * One item's share of a usage report. GetUsageReport fills in the item, its summed counter usages
 * and its tax rules, and CalculateTotals adds the subtotal, tax and total amounts. Tax1 fields
 * hold taxes on the subtotal alone; Tax2 fields hold cumulative taxes applied on top of the
 * earlier taxes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    [Serializable]
    [DataContractAttribute]
    public class ItemUsage
    {
        [DataMemberAttribute]
        public Item Item { get; set; }
        [DataMemberAttribute]
        public IList<CounterUsage> CounterUsages { get; set; }
        [DataMemberAttribute]
        public IList<ItemUsageTax> Taxes { get; set; }
        [DataMemberAttribute]
        public decimal Subtotal { get; set; }
        [DataMemberAttribute]
        public string Tax1Name { get; set; }
        [DataMemberAttribute]
        public decimal Tax1Total { get; set; }
        [DataMemberAttribute]
        public string Tax2Name { get; set; }
        [DataMemberAttribute]
        public decimal Tax2Total { get; set; }
        [DataMemberAttribute]
        public decimal Total { get; set; }
    }
}
