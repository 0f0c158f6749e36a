/*
 * Pre-termination handler signature, sharing AccountTerminatedEventArgs with the post-termination
 * handler.
 */
using Selmevik.Billing.Core.Sdk.BusinessObjects;

namespace Selmevik.Billing.Core.Sdk.Events.Accounts
{
    public delegate void OnAccountPreTerminatedHandler(object sender, AccountTerminatedEventArgs args);
}
