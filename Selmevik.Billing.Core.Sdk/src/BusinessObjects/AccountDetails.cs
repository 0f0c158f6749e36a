/*
 * Converts account settings between this serializable business object and the data-layer
 * AccountDetailsData entity, in both directions. Reading DataObject builds a new entity from the
 * properties, assigning DataObject copies an entity's values into the properties, and
 * UpdateDataObject writes the properties into an entity the caller already holds. Notifications
 * are converted one by one, and each notification entity gets a back-reference to the account
 * entity that owns it. StatusChangedBy, ShowTax and the four tax properties are not read or
 * written by any of these three mappings.
 */
namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    using Selmevik.Billing.Core.Sdk.Logging;
    using DataLayer = Selmevik.Billing.Core.DataLayer.Entities;
    using System.Collections.Generic;
    using System.Linq;
    using System;
    using System.ServiceModel;
    using System.Runtime.Serialization;

    /// <summary>
    /// With DataContract, only members marked DataMember take part in contract serialization, so
    /// ShowTax below is not part of the contract.
    /// </summary>
    [DataContract]
    public class AccountDetails : IBusinessObject<DataLayer.AccountDetailsData>
    {
        
        /// <summary>
        /// The setter of DataObject replaces this list, but starting with an empty one lets callers
        /// add notifications to a new instance without a null check.
        /// </summary>
        public AccountDetails()
        {
            // Converted to AccountNotificationData entries by the DataObject getter and by
            // UpdateDataObject.
            this.Notifications = new List<Sdk.BusinessObjects.AccountNotification>();
        }

        [DataMember]
        public virtual Guid AccountId { get; set; }

        [DataMember]
        public bool CanHaveOwnItems { get; set; }

        [DataMember]
        public bool CanHaveOwnPrices { get; set; }

        [DataMember]
        public decimal Balance { get; set; }

        [DataMember]
        public Currency DefaultCurrency { get; set; }

        /// <summary>
        /// Copied as is in every direction; nothing in this class rounds Balance or Credit to this
        /// many places.
        /// </summary>
        [DataMember]
        public int CurrencyDecimalPlaces { get; set; }

        [DataMember]
        public decimal Credit { get; set; }

        [DataMember]
        public DateTime StatusUntil { get; set; }

        [DataMember]
        public string StatusChangedBy { get; set; }

        /// <summary>
        /// Filled only by the DataObject setter, from the entity's MainSubscription. Neither the
        /// getter nor UpdateDataObject writes it back.
        /// </summary>
        [DataMember]
        public Guid MainSubscriptionID { get; set; }

        [DataMember]
        public string ReceiveInvoiceVia { get; set; }

        [DataMember]
        public string InvoicePrefix { get; set; }

        [DataMember]
        public int InvoiceInitialNumber { get; set; }

        [DataMember]
        public string CreditedInvoicePrefix { get; set; }

        [DataMember]
        public int CreditedInvoiceInitialNumber { get; set; }

        [DataMember]
        public string OrderPrefix { get; set; }

        [DataMember]
        public int OrderInitialNumber { get; set; }

        [DataMember]
        public string SubscriptionPrefix { get; set; }

        [DataMember]
        public int SubscriptionInitialNumber { get; set; }

        [DataMember]
        public bool PendingTermination { get; set; }

        [DataMember]
        public string LegalNumber { get; set; }

        [DataMember]
        public int InvoicePaymentPeriod { get; set; }

        [DataMember]
        public virtual string ResellerStatus { get; set; }

        [DataMember]
        public string PaymentRuleName { get; set; }

        [DataMember]
        public IList<Sdk.BusinessObjects.AccountNotification> Notifications { get; set; }

        [DataMember]
        public int ReactivationPeriod { get; set; }

        /// <summary>
        /// Stored in the entity as an int and cast in both directions, so a number with no named
        /// member is kept as it is, e.g. 7 reads back as (TerminationNoticeRenewalPeriod)7.
        /// </summary>
        [DataMember]
        public TerminationNoticeRenewalPeriod TerminationNoticeRenewalPeriod { get; set; }

        [DataMember]
        public bool TaxExcemption { get; set; }

        [DataMember]
        public TaxType TaxType { get; set; }

        [DataMember]
        public TaxCalculationType TaxCalculationType { get; set; }

        /// <summary>
        /// Has no DataMember attribute, so it is not part of the data contract and none of the
        /// mappings below touch it.
        /// </summary>
        public bool ShowTax { get; set; }

        #region Implementation of IBusinessObject<AccountDetailsData>

        /// <summary>
        /// Gets or sets the data object that corresponds to this business object.
        /// </summary>
        /// <value>The data object.</value>
        public Selmevik.Billing.Core.DataLayer.Entities.AccountDetailsData DataObject
        {
            // Each read builds a fresh entity, so two reads give two different objects, and
            // changes made to the returned entity do not flow back into this object.
            get
            {

                var data = new DataLayer.AccountDetailsData
                {
                    AccountId = AccountId,
                    Balance = Balance,
                    CanHaveOwnItems = CanHaveOwnItems,
                    CanHaveOwnPrices = CanHaveOwnPrices,
                    CurrencyDecimalPlaces = CurrencyDecimalPlaces,
                    Credit = Credit,
                    ResellerStatus = ResellerStatus,
                    StatusUntil = StatusUntil,
                    ReceiveInvoiceVia = ReceiveInvoiceVia,
                    InvoicePrefix = InvoicePrefix,
                    InvoiceInitialNumber = InvoiceInitialNumber,
                    CreditedInvoicePrefix = CreditedInvoicePrefix,
                    CreditedInvoiceInitialNumber = CreditedInvoiceInitialNumber,
                    OrderPrefix = OrderPrefix,
                    OrderInitialNumber = OrderInitialNumber,
                    PaymentRuleName = PaymentRuleName,
                    SubscriptionPrefix = SubscriptionPrefix,
                    SubscriptionInitialNumber = SubscriptionInitialNumber,
                    PendingTermination = PendingTermination,
                    LegalNumber = LegalNumber,
                    InvoicePaymentPeriod = InvoicePaymentPeriod,
                    ReactivationPeriod = ReactivationPeriod,
                    TerminationNoticeRenewalPeriod = (int)TerminationNoticeRenewalPeriod
                };
                // DefaultCurrency must be set before this getter is read, because its DataObject
                // is dereferenced here.
                data.DefaultCurrency = DefaultCurrency.DataObject;
                // The entity always gets a list, so when Notifications is null the result has an
                // empty collection rather than a null one.
                data.Notifications = new List<Selmevik.Billing.Core.DataLayer.Entities.AccountNotificationData>();
                if (Notifications != null)
                {
                    foreach (var n in Notifications)
                    {
                        var notData = (DataLayer.AccountNotificationData)n.DataObject;
                        // The entity is created first so each notification can point back to the
                        // account entity that owns it.
                        notData.Account = data;
                        data.Notifications.Add(notData);
                    }
                }                

                return data;
            }
            set
            {
                // A null entity is ignored and leaves every property as it was.
                if (value == null)
                {
                    return;
                }

                AccountId = value.AccountId;
                Balance = value.Balance;
                CanHaveOwnItems = value.CanHaveOwnItems;
                CanHaveOwnPrices = value.CanHaveOwnPrices;
                CurrencyDecimalPlaces = value.CurrencyDecimalPlaces;
                // An account with no main subscription maps to Guid.Empty rather than failing.
                MainSubscriptionID = value.MainSubscription != null ? value.MainSubscription.Id : Guid.Empty;
                Credit = value.Credit;
                ResellerStatus = value.ResellerStatus;
                StatusUntil = value.StatusUntil;
                ReceiveInvoiceVia = value.ReceiveInvoiceVia;
                DefaultCurrency = new Currency { DataObject = value.DefaultCurrency };
                InvoicePrefix = value.InvoicePrefix;
                InvoiceInitialNumber = value.InvoiceInitialNumber;
                CreditedInvoicePrefix = value.CreditedInvoicePrefix;
                CreditedInvoiceInitialNumber = value.CreditedInvoiceInitialNumber;
                OrderPrefix = value.OrderPrefix;
                OrderInitialNumber = value.OrderInitialNumber;
                PaymentRuleName = value.PaymentRuleName;
                SubscriptionPrefix = value.SubscriptionPrefix;
                SubscriptionInitialNumber = value.SubscriptionInitialNumber;
                PendingTermination = value.PendingTermination;
                LegalNumber = value.LegalNumber;
                InvoicePaymentPeriod = value.InvoicePaymentPeriod;
                ReactivationPeriod = value.ReactivationPeriod;
                this.TerminationNoticeRenewalPeriod = (TerminationNoticeRenewalPeriod)value.TerminationNoticeRenewalPeriod;
                // The previous list is replaced rather than merged, so old notifications are
                // dropped; a null entity collection leaves an empty list.
                Notifications = new List<Selmevik.Billing.Core.Sdk.BusinessObjects.AccountNotification>();
                if (value.Notifications != null)
                {
                    foreach (var n in value.Notifications)
                    {
                        // Each entity is wrapped in a new AccountNotification through that type's
                        // DataObject setter.
                        Notifications.Add(new Selmevik.Billing.Core.Sdk.BusinessObjects.AccountNotification{DataObject = n});
                    }
                }
            }
        }

        /// <summary>
        /// Updates the given data object from the current business object.
        /// </summary>
        /// <param name="dataObject">The data object.</param>
        public void UpdateDataObject(DataLayer.AccountDetailsData dataObject)
        {
            // Writes into the caller's existing entity instead of creating one, so dataObject must
            // not be null. Unlike the getter, it leaves DefaultCurrency and MainSubscription
            // untouched.
            dataObject.AccountId = AccountId;
            dataObject.Balance = Balance;
            dataObject.CanHaveOwnItems = CanHaveOwnItems;
            dataObject.CanHaveOwnPrices = CanHaveOwnPrices;
            dataObject.CurrencyDecimalPlaces = CurrencyDecimalPlaces;
            dataObject.Credit = Credit;
            dataObject.ResellerStatus = ResellerStatus;
            dataObject.ReceiveInvoiceVia = ReceiveInvoiceVia;
            dataObject.InvoicePrefix = InvoicePrefix;
            dataObject.InvoiceInitialNumber = InvoiceInitialNumber;
            dataObject.CreditedInvoicePrefix = CreditedInvoicePrefix;
            dataObject.CreditedInvoiceInitialNumber = CreditedInvoiceInitialNumber;
            dataObject.OrderPrefix = OrderPrefix;
            dataObject.OrderInitialNumber = OrderInitialNumber;
            dataObject.StatusUntil = StatusUntil;
            dataObject.PaymentRuleName = PaymentRuleName;
            dataObject.SubscriptionPrefix = SubscriptionPrefix;
            dataObject.SubscriptionInitialNumber = SubscriptionInitialNumber;
            dataObject.PendingTermination = PendingTermination;
            dataObject.LegalNumber = LegalNumber;
            dataObject.InvoicePaymentPeriod = InvoicePaymentPeriod;
            dataObject.ReactivationPeriod = ReactivationPeriod;
            dataObject.TerminationNoticeRenewalPeriod = (int)this.TerminationNoticeRenewalPeriod;
            // The entity's own collection is cleared and refilled when it exists, so the entity
            // keeps the same collection instance; a new list is created only when it has none.
            if (dataObject.Notifications == null)
            {
                dataObject.Notifications = new List<Selmevik.Billing.Core.DataLayer.Entities.AccountNotificationData>();
            }
            else
            {
                dataObject.Notifications.Clear();
            }
            if (Notifications != null)
            {
                foreach (var n in Notifications)
                {
                    var notData = (DataLayer.AccountNotificationData)n.DataObject;
                    // Links each notification entity to the entity being updated, as the getter
                    // does for its new entity.
                    notData.Account = dataObject;
                    dataObject.Notifications.Add(notData);
                }
            }
        }
        #endregion
    }
}
