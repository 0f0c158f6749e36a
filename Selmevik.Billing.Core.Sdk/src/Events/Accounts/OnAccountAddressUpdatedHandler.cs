/*
 * Handler signature for account address updates, receiving the sender and
 * AccountAddressUpdatedEventArgs.
 */
namespace Selmevik.Billing.Core.Sdk.Events.Accounts
{
    public delegate void OnAccountAddressUpdatedHandler(object sender, AccountAddressUpdatedEventArgs args);
}
