/*
 * Carries a summary line of invoices over WCF data contracts: a name with the count of invoices,
 * their total amount and its currency.
 */
using Selmevik.Billing.Core.Sdk.Exceptions;
using Selmevik.Billing.Core.DataLayer.Repositories;
using Selmevik.Billing.Core.DataLayer.Entities;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Selmevik.Billing.Core.Sdk.Helpers;
using System.Transactions;
using Selmevik.Billing.Core.Sdk.Plugins;
using Selmevik.Billing.Core.DataLayer;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    [DataContract]
    public class InvoiceOverview
    {
        public InvoiceOverview()
        {
        }

        /// <summary>
        /// Sets all four values at once.
        /// </summary>
        public InvoiceOverview(string name, int count, decimal total, string currency)
        {
            this.Name = name;
            this.Count = count;
            this.Total = total;
            this.Currency = currency;
        }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public int Count { get; set; }

        /// <summary>
        /// Total is paired with Currency only by being in the same object; nothing here converts
        /// amounts or checks that they share one currency.
        /// </summary>
        [DataMember]
        public decimal Total { get; set; }

        [DataMember]
        public string Currency { get; set; }
    }
}
