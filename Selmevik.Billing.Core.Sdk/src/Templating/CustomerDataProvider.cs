/*
 * Builds template data for one customer. It reads the customer's Guid from the provider data,
 * loads the account and its main, billing and shipping addresses through AccountsHelper, and
 * returns them as one anonymous object under the key "Customer".
 */
using System;
using System.Collections.Generic;
using Selmevik.Billing.Core.Sdk.Plugins;
using Selmevik.Billing.Core.Sdk.BusinessLogic;
using Selmevik.Billing.Core.Sdk.SelmevikAccountApi;

namespace Selmevik.Billing.Core.Sdk.Templating
{
    public class CustomerDataProvider : ITemplateDataProvider
    {

        public Dictionary<string, object> GetData(Dictionary<string, object> providerData)
        {
            // Expects a boxed Guid under "CustomerId". A missing key throws KeyNotFoundException,
            // and a value of any other type throws InvalidCastException.
            Guid customerId = (Guid)providerData["CustomerId"];
            

            var account = AccountsHelper.GetAccount(customerId);
            // Each address id is looked up separately, so an account whose three address ids are
            // equal causes three lookups of the same address.
            var mainAddress = AccountsHelper.GetAccountAddress(account.MainAddressId);
            var billingAddress = AccountsHelper.GetAccountAddress(account.BillingAddressId);
            var shippingAddress = AccountsHelper.GetAccountAddress(account.ShippingAddressId);
            
                        
            // Because this is an anonymous type, consumers can read its members only by reflection
            // or dynamic access, not through a named type.
            var customerLarger = new
            {
                Name = account.Name,
                FirstName = account.FirstName,
                LastName = account.LastName,
                MainAddress = mainAddress,
                BillingAddress = billingAddress,
                ShippingAddress = shippingAddress                
            };
            


            Dictionary<string, object> templateData = new Dictionary<string, object>();
            templateData.Add("Customer", customerLarger);

            return templateData;    
        }

        /// <summary>
        /// Always returns the fixed name; assignments are ignored.
        /// </summary>
        public string Name
        {
            get
            {
                return "CustomerDataProvider";
            }
            set
            {
                
            }
        }

        public Selmevik.Billing.Core.Sdk.ISelmevikBillingApi SelmevikBillingApi { get; set; }
    }
}
