/*
 * Post-termination counterpart to OnAccountPreTerminatedHandler, taking the same
 * AccountTerminatedEventArgs.
 */
using Selmevik.Billing.Core.Sdk.BusinessObjects;

namespace Selmevik.Billing.Core.Sdk.Events.Accounts
{
    public delegate void OnAccountTerminatedHandler(object sender, AccountTerminatedEventArgs args);
}
