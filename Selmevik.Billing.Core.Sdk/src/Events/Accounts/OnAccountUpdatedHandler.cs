/*
 * Counterpart to OnAccountPreUpdatedHandler, receiving the same AccountUpdatedEventArgs type.
 */
using Selmevik.Billing.Core.Sdk.BusinessObjects;

namespace Selmevik.Billing.Core.Sdk.Events.Accounts
{
    public delegate void OnAccountUpdatedHandler(object sender, AccountUpdatedEventArgs args);
}
