/*
 * Pre-update handler signature, sharing AccountUpdatedEventArgs with the post-update handler.
 */
using Selmevik.Billing.Core.Sdk.BusinessObjects;

namespace Selmevik.Billing.Core.Sdk.Events.Accounts
{
    public delegate void OnAccountPreUpdatedHandler(object sender, AccountUpdatedEventArgs args);
}
