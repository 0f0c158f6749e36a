/*
 * Post-create handler for termination requests, with the same arguments as the pre-create handler.
 */
namespace Selmevik.Billing.Core.Sdk.Events.Accounts
{
    public delegate void OnAccountTerminationRequestPostCreateHandler(object sender, AccountTerminationRequestCreateEventArgs args);
}
