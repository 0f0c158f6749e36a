/*
 * Carries an account and its details together with either a free-text reason or an
 * AccountTerminationRequest. Which of the two is filled depends on the constructor used.
 */
namespace Selmevik.Billing.Core.Sdk.Events.Accounts
{
    using Selmevik.Billing.Core.Sdk.SelmevikAccountApi;
    using Selmevik.Billing.Core.Sdk.BusinessObjects;

    public class AccountTerminatedEventArgs : EventArgsBase
    {
        /// <summary>
        /// TerminationRequest is left null here; only Reason describes the termination.
        /// </summary>
        public AccountTerminatedEventArgs(Account account, AccountDetails accountDetails, string reason)
        {
            this.Account = account;
            this.Reason = reason;
            this.AccountDetails = accountDetails;
        }

        /// <summary>
        /// Reason is left null here; the request object takes its place.
        /// </summary>
        public AccountTerminatedEventArgs(Account account, AccountDetails accountDetails, AccountTerminationRequest terminationRequest)
        {
            this.Account = account;
            this.AccountDetails = accountDetails;
            this.TerminationRequest = terminationRequest;
        }

        public Account Account { get; set; }
        public string Reason { get; set; }
        public AccountDetails AccountDetails { get; set; }
        public AccountTerminationRequest TerminationRequest { get; set; }
    }
}
