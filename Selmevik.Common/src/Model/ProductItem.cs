using System.Collections.Generic;

namespace Selmevik.Common.Model
{
    /// <summary>
    /// One product as an IProductProvider keeps it: the fields of a product element of
    /// ProductConfigurationSection and its custom attributes by name.
    /// </summary>
    public class ProductItem
    {
        public ProductItem()
        {
            CustomAttributes = new Dictionary<string, string>();
        }

        public string ArticalNumber { get; set; }

        public string ResourceKey { get; set; }

        public string RenewalPeriod { get; set; }

        public string RenewalPeriodUnit { get; set; }

        public string MinimalProductValue { get; set; }

        public string MaximalProductValue { get; set; }

        public string ProductValueStep { get; set; }

        public string ProductValueUnit { get; set; }

        public string ProductCategory { get; set; }

        public string ProductValue { get; set; }

        public Dictionary<string, string> CustomAttributes { get; set; }
    }
}
