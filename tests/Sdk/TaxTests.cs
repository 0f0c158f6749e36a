using System;
using Moq;
using Selmevik.Billing.Core.DataLayer.Entities;
using Selmevik.Billing.Core.Sdk;
using Selmevik.Billing.Core.Sdk.BusinessLogic;
using Selmevik.Billing.Core.Sdk.Plugins;
using Selmevik.Tests.DataLayer;
using Xunit;

namespace Selmevik.Tests.Sdk
{
    /// <summary>
    /// TaxHelper takes a tax rule from the ITaxPlugin registered in the plug-in table under
    /// the rule's name. The tax plug-ins here serve the order and plug-in tests too.
    /// </summary>
    public class TaxTests
    {
        /// <summary>
        /// A tax plug-in of fixed percentage; the description tells what the rule was asked.
        /// </summary>
        public abstract class TaxRule : ITaxPlugin
        {
            private readonly decimal percent;
            private readonly bool cumulative;

            protected TaxRule(decimal percent, bool cumulative)
            {
                this.percent = percent;
                this.cumulative = cumulative;
            }

            public string Name { get; set; }

            public ISelmevikBillingApi SelmevikBillingApi { get; set; }

            public TaxRuleResult GetTax(Guid resellerId, Guid customerId, Guid itemId, string countryCode, string legalNumber)
            {
                return GetTax(resellerId, customerId, itemId, countryCode, null, legalNumber);
            }

            public TaxRuleResult GetTax(Guid resellerId, Guid customerId, Guid itemId, string countryCode, string countryTag, string legalNumber)
            {
                string description = string.Format("{0}% {1} {2} {3}", percent, countryCode, countryTag, legalNumber);
                return new TaxRuleResult { Percentage = percent, IsCumulative = cumulative, Description = description };
            }
        }

        public class PlainTax : TaxRule
        {
            public PlainTax() : base(10, false) { }

            public PlainTax(decimal percent) : base(percent, false) { }
        }

        public class CumulativeTax : TaxRule
        {
            public CumulativeTax() : base(5, true) { }
        }

        /// <summary>
        /// Registers the plug-in type under a new unique name, enabled, and returns the name.
        /// </summary>
        public static string Register<T>(string prefix) where T : TaxRule
        {
            Database.EnsureSchema();
            string name = prefix + "-" + Guid.NewGuid().ToString("N");
            Database.Save(new PluginData(name, typeof(T).AssemblyQualifiedName, true));
            return name;
        }

        [Fact]
        public void TaxRuleIsThePluginOfItsName()
        {
            string rule = Register<CumulativeTax>("tax");
            ISelmevikBillingApi api = new Mock<ISelmevikBillingApi>().Object;

            TaxRuleResult result = TaxHelper.GetTaxResult(rule, Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid(), "FI", "EU", "FI123", api);
            Assert.Equal(5m, result.Percentage);
            Assert.True(result.IsCumulative);
            Assert.Equal("5% FI EU FI123", result.Description);

            // No rule: no tax.
            result = TaxHelper.GetTaxResult(string.Empty, Guid.Empty, Guid.Empty, Guid.Empty, "FI", "EU", null, api);
            Assert.Equal(0m, result.Percentage);
            Assert.False(result.IsCumulative);

            // A rule no plug-in is registered for fails (the SDK Policy rethrows).
            Exception failure = Assert.ThrowsAny<Exception>(() => TaxHelper.GetTaxResult("no-" + rule, Guid.Empty, Guid.Empty, Guid.Empty, "FI", "EU", null, api));
            Assert.Contains("no-" + rule, failure.Message);
        }
    }
}
