/*
 * Wraps one AccountDetails object as EventArgsBase data; the constructor stores it in Account,
 * which stays publicly settable.
 */
namespace Selmevik.Billing.Core.Sdk.Events.Accounts
{
    using Selmevik.Billing.Core.Sdk.BusinessObjects;

    public class AccountCreatedEventArgs : EventArgsBase
    {
        public AccountCreatedEventArgs(AccountDetails account)
        {
            this.Account = account;
        }
        public AccountDetails Account { get; set; }
    }
}
