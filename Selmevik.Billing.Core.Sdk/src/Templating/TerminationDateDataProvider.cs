/*
 * Template data provider that turns the TerminationDate entry of its input into a year-month-day
 * string for use in templates.
 */
using System;
using System.Collections.Generic;
using Selmevik.Billing.Core.Sdk.Plugins;

namespace Selmevik.Billing.Core.Sdk.Templating
{
    public class TerminationDateDataProvider : ITemplateDataProvider
    {
        /// <summary>
        /// The name is fixed; assigning it has no effect.
        /// </summary>
        public string Name { get { return "TerminationDateDataProvider"; } set { } }
        public ISelmevikBillingApi SelmevikBillingApi { get; set; }
        public Dictionary<string, object> GetData(Dictionary<string, object> providerData)
        {
            // The input must hold a boxed DateTime under TerminationDate: a missing key throws
            // KeyNotFoundException, and a value of another type throws InvalidCastException.
            return new Dictionary<string, object>()
                                {
                                    { 
                                        "TerminationDate", ((DateTime) providerData["TerminationDate"]).ToString("yyyy-MM-dd")
                                    }
                                };
        }
    }
}
