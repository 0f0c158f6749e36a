/*
 * Holds an account's balance, credit, ownership flags, document numbering prefixes and start
 * numbers, currency, invoicing and termination settings as one serializable object. Instances are
 * identified by AccountId alone. Equals and GetHashCode both read only that key, so two objects
 * with different balances but the same AccountId count as one entity in sets and dictionaries. The
 * constructors fill only the core fields and the notification list, leaving every other property
 * at its type default.
 */
using System;
using System.Collections.Generic;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// AccountDetailsData - Balance/Credit and other related Account attributes.
    /// </summary>
    [Serializable]
    public class AccountDetailsData : IDataObject
    {
        /// <summary>
        /// Chains to the full constructor with zero balance and credit and both flags false, so
        /// Notifications is still created as an empty list.
        /// </summary>
        public AccountDetailsData()
            : this(Guid.Empty, false, false, 0, 0 )
        {
        }

        public AccountDetailsData(Guid accountId, Boolean canHaveOwnItems, Boolean canHaveOwnPrices, decimal balance, decimal credit)
        {
            this.AccountId = accountId;
            this.CanHaveOwnItems = canHaveOwnItems;
            this.CanHaveOwnPrices = canHaveOwnPrices;
            this.Balance = balance;
            this.Credit = credit;
            // Notifications starts as an empty list so callers can add to it without a null check;
            // it is the only collection this type creates.
            this.Notifications = new List<AccountNotificationData>();
        }
        public virtual Guid AccountId { get; set; }
        public virtual Boolean CanHaveOwnItems { get; set; }
        public virtual Boolean CanHaveOwnPrices { get; set; }
        public virtual decimal Balance { get; set; }
        public virtual decimal Credit { get; set; }
        public virtual DateTime StatusUntil { get; set; }
        public virtual string ResellerStatus { get; set; }
        public virtual SubscriptionData MainSubscription { get; set; }

        public virtual CurrencyData DefaultCurrency { get; set; }
        public virtual int CurrencyDecimalPlaces { get; set; }

        public virtual string InvoicePrefix { get; set; }
        public virtual int InvoiceInitialNumber { get; set; }

        public virtual string CreditedInvoicePrefix { get; set; }
        public virtual int CreditedInvoiceInitialNumber { get; set; }

        public virtual string OrderPrefix { get; set; }
        public virtual int OrderInitialNumber { get; set; }

        public virtual string SubscriptionPrefix { get; set; }
        public virtual int SubscriptionInitialNumber { get; set; }

        public virtual string ReceiveInvoiceVia { get; set; }

        public virtual Guid LifecycleWorkflowId { get; set; }
        public virtual bool PendingTermination { get; set; }

        public virtual string PaymentRuleName { get; set; }

        public virtual string LegalNumber { get; set; }

        public virtual int InvoicePaymentPeriod { get; set; }

        public virtual IList<AccountNotificationData> Notifications { get; set; }

        public virtual int ReactivationPeriod { get; set; }

        public virtual int TerminationNoticeRenewalPeriod { get; set; }

        public override bool Equals(object obj)
        {
            // Reference comparison, since the class does not overload ==; an object always equals
            // itself.
            if (this == obj)
            {
                return true;
            }

            // Requires the exact same runtime type, so an instance of a derived class never equals
            // an AccountDetailsData with the same AccountId.
            if (obj == null || obj.GetType() != this.GetType())
            {
                return false;
            }

            AccountDetailsData castObject = (AccountDetailsData)obj;
            return (this.AccountId == castObject.AccountId);
        }

        public override int GetHashCode()
        {
            int hashCode = 57;
            // Gives 27 × 57 = 1539 times the AccountId hash, so a hash of 2 yields 3078; equal
            // AccountIds always give equal codes, matching Equals.
            hashCode = 27 * hashCode * this.AccountId.GetHashCode();
            return hashCode;
        }
    }
}
