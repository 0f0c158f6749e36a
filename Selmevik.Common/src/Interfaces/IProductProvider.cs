using System.Collections.Generic;
using Selmevik.Common.Model;

namespace Selmevik.Common.Interfaces
{
    /// <summary>
    /// Abstracts where product items are kept. Callers can list, filter by property values, add and
    /// delete products without knowing the store behind them.
    /// </summary>
    public interface IProductProvider
    {
        /// <summary>
        /// Retrive list of all Products 
        /// </summary>
        /// <returns></returns>
        List<ProductItem> ListProducts();

        /// <summary>
        /// Retrive list or Products 
        /// </summary>
        /// <param name="conjuctions">List of property/values for selection of products. 
        /// Only products that conform to name property values will be selected, ex. productCategory = hosting</param>
        /// <param name="disjuctions">List of property/values for selection of products. 
        /// Only products that conform to one or more name property values will be selected, ex. productCategory_1 = hosting, 
        /// productCategory_2 = domain. This selection is used together with conjuction selections.</param>
        /// <returns></returns>
        List<ProductItem> GetProductsByProperty(Dictionary<string, string> conjuctions, Dictionary<string, string[]> disjuctions);

        /// <summary>
        /// Adds new product
        /// </summary>
        /// <param name="productToAdd"></param>
        void AddProduct(ProductItem productToAdd);

        /// <summary>
        /// Deletes product
        /// </summary>
        /// <param name="producttoDelete"></param>
        void DeleteProduct(ProductItem producttoDelete);

    }
}
