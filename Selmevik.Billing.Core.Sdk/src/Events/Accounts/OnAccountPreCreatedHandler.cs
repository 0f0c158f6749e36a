/*
 * Pre-creation handler signature; it shares AccountCreatedEventArgs with the post-creation
 * handler.
 */
using Selmevik.Billing.Core.Sdk.BusinessObjects;

namespace Selmevik.Billing.Core.Sdk.Events.Accounts
{
    public delegate void OnAccountPreCreatedHandler(object sender, AccountCreatedEventArgs args);
}
