/*
 * Handler signature for account creation, taking the sender and AccountCreatedEventArgs.
 */
using Selmevik.Billing.Core.Sdk.BusinessObjects;

namespace Selmevik.Billing.Core.Sdk.Events.Accounts
{
    public delegate void OnAccountCreatedHandler(object sender, AccountCreatedEventArgs args);
}
