/*
 * Checks that plug-in instances are built from stored plug-in rows and from a type name alone. The
 * first test saves four rows under three unique names. It then looks plug-ins up by name and lists
 * every instance of the tax contract, expecting only enabled rows to produce instances and each to
 * carry the mocked API. The second test builds a tax plug-in straight from its assembly-qualified
 * type name, with and without constructor arguments. The constructor ensures the schema, and xUnit
 * runs it before each test.
 */
using System;
using System.Linq;
using Moq;
using Selmevik.Billing.Core.DataLayer.Entities;
using Selmevik.Billing.Core.Sdk;
using Selmevik.Billing.Core.Sdk.Plugins;
using Selmevik.Tests.DataLayer;
using Xunit;
using static Selmevik.Tests.Sdk.TaxTests;

namespace Selmevik.Tests.Sdk
{
    /// <summary>
    /// PluginFactory makes plug-ins from the rows of the plug-in table (by name, or all of a
    /// contract) and from a class name.
    /// </summary>
    public class PluginTests
    {
        /// <summary>
        /// A mock with no setups; only its identity matters, since the tests check that this very
        /// object reaches each plug-in.
        /// </summary>
        private readonly ISelmevikBillingApi api = new Mock<ISelmevikBillingApi>().Object;

        public PluginTests()
        {
            Database.EnsureSchema();
        }

        private static string Unique(string prefix)
        {
            // The "N" format gives 32 hex digits without hyphens, so names never clash with rows
            // other tests leave in the shared database.
            return prefix + "-" + Guid.NewGuid().ToString("N");
        }

        [Fact]
        public void PluginsAreMadeFromTheEnabledRowsByNameAndByContract()
        {
            string name = Unique("plugin"), other = Unique("plugin"), disabled = Unique("plugin");
            // The name gets a disabled PlainTax row and an enabled CumulativeTax row, and the test
            // expects the enabled one to win; the disabled name has only a disabled row.
            Database.Save(
                new PluginData(name, typeof(PlainTax).AssemblyQualifiedName, false),
                new PluginData(name, typeof(CumulativeTax).AssemblyQualifiedName, true),
                new PluginData(other, typeof(PlainTax).AssemblyQualifiedName, true),
                new PluginData(disabled, typeof(PlainTax).AssemblyQualifiedName, false));

            ITaxPlugin plugin = PluginFactory.GetPluginByName<ITaxPlugin>(name, api);
            Assert.IsType<CumulativeTax>(plugin);
            Assert.Same(api, plugin.SelmevikBillingApi);
            // A name whose only row is disabled is expected to give null, while a name with no row
            // at all is expected to throw.
            Assert.Null(PluginFactory.GetPluginByName<ITaxPlugin>(disabled, api));
            Assert.ThrowsAny<Exception>(() => PluginFactory.GetPluginByName<ITaxPlugin>(Unique("none"), api));

            // Filtering on the three names ignores plug-ins stored by other tests; ordering by a
            // bool puts false first, so the first name's plug-in comes before the other's.
            var mine = PluginFactory.GetInstances<ITaxPlugin>(api)
                .Where(p => p.Name == name || p.Name == other || p.Name == disabled)
                .OrderBy(p => p.Name == other).ToList();
            Assert.Equal(2, mine.Count);
            Assert.IsType<CumulativeTax>(mine[0]);
            Assert.IsType<PlainTax>(mine[1]);
            Assert.All(mine, p => Assert.Same(api, p.SelmevikBillingApi));
        }

        [Fact]
        public void PluginIsMadeFromItsClassNameWithOrWithoutArguments()
        {
            string className = typeof(PlainTax).AssemblyQualifiedName;
            // The test expects PlainTax to default to 10 percent and to take 7 from the single
            // constructor argument.
            Assert.Equal(10m, PluginFactory.GetInstance<ITaxPlugin>(className).GetTax(Guid.Empty, Guid.Empty, Guid.Empty, "FI", null).Percentage);
            Assert.Equal(7m, PluginFactory.GetInstance<ITaxPlugin>(className, 7m).GetTax(Guid.Empty, Guid.Empty, Guid.Empty, "FI", null).Percentage);
            Assert.Null(PluginFactory.GetInstance<ITaxPlugin>(string.Empty));
        }
    }
}
