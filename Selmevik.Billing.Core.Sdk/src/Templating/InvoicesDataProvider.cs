/*
 * Reduces the invoices passed under the "Invoices" key to anonymous objects holding only Number
 * and DueDate, and returns them as an array under the same key. A missing key yields an empty
 * array. A value that is not an IList<Invoice> throws InvalidCastException.
 */
using System.Collections.Generic;

using Selmevik.Billing.Core.Sdk.BusinessObjects;
using Selmevik.Billing.Core.Sdk.Plugins;

namespace Selmevik.Billing.Core.Sdk.Templating
{
    public class InvoicesDataProvider : ITemplateDataProvider, IPlugin
    {
        #region IPlugin Members

        public string Name
        {
            get { return "InvoicesDataProvider"; }
            // The setter discards assignments, so Name always stays fixed.
            set { }
        }
        public ISelmevikBillingApi SelmevikBillingApi { get; set; }
        public Dictionary<string, object> GetData(Dictionary<string, object> providerData)
        {
            IList<Invoice> invoices = new List<Invoice>();

            if (providerData.ContainsKey("Invoices"))
            {
                invoices = (IList<Invoice>)providerData["Invoices"];
            }

            List<object> invoiceObjects = new List<object>();

            foreach (Invoice invoice in invoices)
            {
                invoiceObjects.Add(new
                {
                    Number = invoice.Number,
                    DueDate = invoice.DueDate
                });
            }

            return new Dictionary<string, object>
            {
                { "Invoices", invoiceObjects.ToArray() }
            };
        }

        #endregion
    }
}
