/*
 * Pairs an AccountTerminationRequest with the AccountDetails of the account it concerns, as
 * EventArgsBase data. The constructor sets both, and both stay publicly settable.
 */
namespace Selmevik.Billing.Core.Sdk.Events.Accounts
{
    using Selmevik.Billing.Core.Sdk.BusinessObjects;

    public class AccountTerminationRequestCreateEventArgs : EventArgsBase
    {
        public AccountTerminationRequestCreateEventArgs(AccountTerminationRequest terminationRequest, AccountDetails accountDetails)
        {
            this.TerminationRequest = terminationRequest;
            this.AccountDetails = accountDetails;
        }

        public AccountTerminationRequest TerminationRequest { get; set; }
        public AccountDetails AccountDetails { get; set; }
    }
}
