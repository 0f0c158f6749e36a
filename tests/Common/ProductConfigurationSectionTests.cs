/*
 * Reads ProductConfigurationSection.Instance from the test host's configuration and expects its
 * two products in file order: the first with its article number, category, maximal value, unit and
 * one custom attribute, the second with an empty, not null, custom attribute collection.
 */
using Selmevik.Common.Configuration;
using Xunit;

namespace Selmevik.Tests.Common
{
    public class ProductConfigurationSectionTests
    {
        [Fact]
        public void ProductsAndTheirCustomAttributesAreReadFromConfiguration()
        {
            Products products = ProductConfigurationSection.Instance.ProductList;

            Assert.Equal(2, products.Count);
            Product hosting = products[0];
            Assert.Equal("HOST-100", hosting.articalNumber);
            Assert.Equal("hosting", hosting.productCategory);
            Assert.Equal("10", hosting.maximalProductValue);
            Assert.Equal("GB", hosting.productValueUnit);
            Assert.Equal("platform", hosting.CustomAttributes[0].Name);
            Assert.Equal("linux", hosting.CustomAttributes[0].Value);
            Assert.Equal("DOM-SE", products[1].articalNumber);
            Assert.Empty(products[1].CustomAttributes);
        }
    }
}
