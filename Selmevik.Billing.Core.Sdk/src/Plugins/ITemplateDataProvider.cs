using System.Collections.Generic;

namespace Selmevik.Billing.Core.Sdk.Plugins
{
    /// <summary>
    /// Provides template data
    /// </summary>
    public interface ITemplateDataProvider : IPlugin
    {
        /// <summary>
        /// Gets template data
        /// </summary>
        /// <param name="providerData">Dictionary of data from provider</param>
        /// <returns>Dictionary of template data</returns>
        Dictionary<string, object> GetData(Dictionary<string, object> providerData);
    }
}
