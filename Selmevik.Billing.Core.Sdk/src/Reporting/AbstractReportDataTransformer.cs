using System.Collections.Generic;
using System.Data;
using System.Xml.XPath;
using Selmevik.Billing.Core.Sdk.Plugins;

namespace Selmevik.Billing.Core.Sdk.Reporting
{
    /// <summary>
    /// A bit of a helper base class for transformers.
    /// </summary>
    /// <seealso cref="Selmevik.Billing.Core.Sdk.Reporting.IReportDataTransformer" />
    /// <seealso cref="Selmevik.Billing.Core.Sdk.Plugins.IPlugin" />
    public abstract class AbstractReportDataTransformer : IReportDataTransformer, IPlugin
    {
        /// <summary>
        /// XML declaration for derived transformers to put at the start of the XML they build.
        /// </summary>
        protected const string XmlHeader = "<?xml version=\"1.0\"?>";

        /// <summary>
        /// Gets or sets the parameters.
        /// </summary>
        /// <value>
        /// The parameters.
        /// </value>
        protected Dictionary<string, object> Parameters { get; set; }

        /// <summary>
        /// Gets or sets the selmevik billing API.
        /// </summary>
        /// <value>
        /// The selmevik billing API.
        /// </value>
        public ISelmevikBillingApi SelmevikBillingApi { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public abstract string Name { get; set; }

        /// <summary>
        /// Transforms the specified data set.
        /// </summary>
        /// <param name="dataSet">The data set.</param>
        /// <returns>XPathDocument.</returns>
        public abstract XPathDocument Transform(DataSet dataSet);

        /// <summary>
        /// Initializes a new instance of the <see cref="AbstractReportDataTransformer"/> class.
        /// </summary>
        protected AbstractReportDataTransformer()
        {
            // Starts with an empty dictionary so derived classes can add parameters without a null
            // check.
            this.Parameters = new Dictionary<string, object>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AbstractReportDataTransformer"/> class.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        protected AbstractReportDataTransformer(Dictionary<string, object> parameters)
        {
            // Keeps the caller's dictionary as given, so later changes by either side are shared,
            // and a null argument leaves Parameters null.
            this.Parameters = parameters;
        }
    }
}
