/*
 * Plain holder for one tax rule: the tax definition, a priority, a rule type, reseller and
 * customer locations as country IDs plus state strings, the customer type, VAT eligibility and a
 * rate.
 */
using System;
using Selmevik.Billing.Core.DataLayer.Entities;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    public class TaxRule
    {
        public Guid Id { get; set; }

        public TaxDefinition TaxDefinition { get; set; }

        public int Priority { get; set; }

        public TaxRuleType RuleType { get; set; }

        public Guid ResellerCountry { get; set; }

        public string ResellerState { get; set; }

        public Guid CustomerCountry { get; set; }

        public string CustomerState { get; set; }

        public TaxCustomerType CustomerType { get; set; }

        public bool VatEligible { get; set; }

        public decimal TaxRate { get; set; }
    }
}
