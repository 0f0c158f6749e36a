using System.Collections.Generic;

namespace Selmevik.Billing.Core.Sdk.Plugins
{
    /// <summary>
    /// Implements template data validation for given template
    /// </summary>
    public interface ITemplateDataValidator : IPlugin
    {
        /// <summary>
        /// Validates template data
        /// </summary>
        /// <param name="templateData">Template data to be validated</param>
        /// <returns>True if validation succeeds, false otherwise</returns>
        bool Validate(Dictionary<string, object> templateData);
    }
}
