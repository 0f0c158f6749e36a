/*
 * Pre-create handler taking AccountTerminationRequestCreateEventArgs, the same type as the
 * post-create handler.
 */
namespace Selmevik.Billing.Core.Sdk.Events.Accounts
{
    public delegate void OnAccountTerminationRequestPreCreateHandler(object sender, AccountTerminationRequestCreateEventArgs args);
}
