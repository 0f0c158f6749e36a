/*
 * Carries an account's Guid together with three AccountAddress values (main, shipping and billing)
 * as EventArgsBase data. The constructor copies each argument straight into its property, and
 * every property stays publicly settable afterwards.
 */
namespace Selmevik.Billing.Core.Sdk.Events.Accounts
{
    using System;
    using Selmevik.Billing.Core.Sdk.SelmevikAccountApi;

    public class AccountAddressUpdatedEventArgs : EventArgsBase
    {
        public AccountAddressUpdatedEventArgs(Guid accountId, AccountAddress mainAddress, AccountAddress shippingAddress, AccountAddress billingAddress)
        {
            this.AccountId = accountId;
            this.MainAddress = mainAddress;
            this.ShippingAddress = shippingAddress;
            this.BillingAddress = billingAddress;
        }

        public Guid AccountId { get; set; }
        public AccountAddress MainAddress { get; set; }
        public AccountAddress ShippingAddress { get; set; }
        public AccountAddress BillingAddress { get; set; }
    }
}
