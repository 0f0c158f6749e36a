/*
 * Holds one AccountDetails in a settable Account property, in the same shape as
 * AccountCreatedEventArgs.
 */
namespace Selmevik.Billing.Core.Sdk.Events.Accounts
{
    using Selmevik.Billing.Core.Sdk.SelmevikAccountApi;
    using Selmevik.Billing.Core.Sdk.BusinessObjects;

    public class AccountUpdatedEventArgs : EventArgsBase
    {
        public AccountUpdatedEventArgs(AccountDetails account)
        {
            this.Account = account;
        }
        public AccountDetails Account { get; set; }
    }
}
