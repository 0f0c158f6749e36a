/*
 * Subscription holds one subscription in the business layer and converts it to and from the
 * SubscriptionData persistence entity. Reading DataObject builds a new entity, with child entities
 * for custom attributes and notifications, each pointing back to that entity. Assigning DataObject
 * loads every field, including the nested item, prices, notifications and a derived payment flag.
 * UpdateDataObject instead writes the current values into an entity that already exists: it merges
 * custom attributes by name and rebuilds notifications. CalculateNextRenewalDate and
 * CalculateProrateCoeficient turn the renewal period and unit into dates and a fraction of a
 * period.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Selmevik.ActionTrail.Base;
using Selmevik.Billing.Core.DataLayer.Entities;
using System.Runtime.Serialization;
using Selmevik.Billing.Core.Sdk.BusinessLogic;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    [Serializable]
    [SelmevikSerialize]
    [DataContract]
    public class Subscription: IBusinessObject<SubscriptionData>
    {
        /// <summary>
        /// String values for ProvisioningStatus; the shown members of this class copy that property
        /// between object and entity but never compare it with these constants.
        /// </summary>
        public const string ProvisioningInProgress = "IN_PROGRESS";
        public const string ProvisioningStatusNone = "NONE";
        public const string ProvisioningStatusPrepared = "PREPARED";
        public const string ProvisioningStatusPrepareFailed = "PREPARE_FAILED";
        public const string ProvisioningStatusProvisioningFailed = "PROVISIONING_FAILED";
        public const string ProvisioningStatusPrepareAndProvisioningFailed = "PREPARE_AND_PROVISIONING_FAILED";
        public const string ProvisioningStatusProvisioned = "PROVISIONED";
        public const string ProvisioningStatusCanceledPrepareFailed = "CANCELED_PREPARE_FAILED";
        public const string ProvisioningStatusCanceledProvisioningFailed = "CANCELED_PROVISIONING_FAILED";
        public const string ProvisioningStatusCanceledPrepareAndProvisioningFailed = "CANCELED_PREPARE_AND_PROVISIONING_FAILED";

        /// <summary>
        /// Starts with empty collections so a new instance can be filled in and converted without
        /// null checks; assigning DataObject replaces all three.
        /// </summary>
        public Subscription()
        {
            SubscriptionPrices = new List<SubscriptionPrice>();
            CustomAttributes = new Dictionary<string, string>();
            Notifications = new List<SubscriptionNotification>();
        }

        [SelmevikSerialize]
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>
        /// Serialized under the name "Number" by SelmevikSerialize, while the data contract and the
        /// entity still use FriendlyId.
        /// </summary>
        [DataMember]
        [SelmevikSerialize("Number")]
        public String FriendlyId { get; set; }

        [DataMember]
        public Guid CreatedByAccountId { get; set; }

        [DataMember]
        public Guid AccountId { get; set; }

        [SelmevikSerialize]
        [DataMember]
        public Guid CustomerId { get; set; }

        [DataMember]
        public Guid InvoiceId { get; set; }

        [DataMember]
        public Guid ItemId { get; set; }

        [DataMember]
        public Item Item { get; set; }

        [DataMember]
        public String Description { get; set; }

        [DataMember]
        public String State { get; set; }

        [DataMember]
        public String Type { get; set; }

        [DataMember]
        public string Currency { get; set; }

        [DataMember]
        public bool Recurring { get; set; }

        [DataMember]
        public bool Deleted { get; set; }

        [DataMember]
        public Dictionary<string, string> CustomAttributes { get; set; }

        [DataMember]
        public IList<SubscriptionPrice> SubscriptionPrices { get; set; }

        [DataMember]
        public DateTime StartDate { get; set; }

        [DataMember]
        public DateTime ExpirationDate { get; set; }

        [DataMember]
        public DateTime NextRenewalDate { get; set; }

        [DataMember]
        public int RenewalPeriod { get; set; }

        [DataMember]
        public string RenewalPeriodUnit { get; set; }

        [DataMember]
        public string ItemName { get; set; }

        [DataMember]
        public string CompanyName { get; set; }

        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public string LastName { get; set; }

        [DataMember]
        public string LegalNumber { get; set; }

        [DataMember]
        public Decimal Discount { get; set; }

        [DataMember]
        public Decimal Quantity { get; set; }

        [DataMember]
        public string ProvisioningStatus { get; set; }

        /// <summary>
        /// Only the DataObject setter assigns this, from the invoice; the getter and
        /// UpdateDataObject never write it back to the entity.
        /// </summary>
        [DataMember]
        public string Payment { get; private set; }

        [DataMember]
        public string ProvisioningStatusMessage { get; set; }

        [DataMember]
        public Guid? OldSubscription { get; set; }

        [DataMember]
        public int ProvisioningOrder { get; set; }

        [DataMember]
        public DateTime? LastProvisioningAttemptTime { get; set; }

        [DataMember]
        public int ProvisioningAttempts { get; set; }

        [DataMember]
        public bool IsProvisioningInProgress { get; set; }

        /// <summary>
        /// This property and Notifications have no DataMember, so data contract serialization
        /// leaves them out, but both still map to the entity.
        /// </summary>
        public bool IsDiscountTransferable { get; set; }

        public IList<SubscriptionNotification> Notifications { get; set; }

        /// <summary>
        /// Each read returns a new entity. The getter copies the scalar fields but not Id, Deleted,
        /// the invoice, the item or subscription prices, so the result carries only what the
        /// initializer and the loops below set.
        /// </summary>
        public SubscriptionData DataObject
        {
            get
            {
                // Only Description and State change null to an empty string; every other string is
                // copied as it is, null included.
                SubscriptionData returnValue = new SubscriptionData
                {
                    CustomAttributes = new List<SubscriptionCustomAttributeData>(),
                    Description = Description ?? String.Empty,
                    State = State ?? String.Empty,
                    SubscriptionPrices = new List<SubscriptionPriceData>(),
                    Account = AccountId,
                    CreatedByAccount = CreatedByAccountId,
                    Type = Type,
                    Currency = Currency,
                    Recurring = Recurring,
                    NextRenewalDate = NextRenewalDate,
                    RenewalPeriod = RenewalPeriod,
                    RenewalPeriodUnit = RenewalPeriodUnit,
                    StartDate = StartDate,
                    ExpirationDate = ExpirationDate,
                    Discount = Discount,
                    Quantity = Quantity,
                    CustomerId = CustomerId,
                    FriendlyId = FriendlyId,
                    ProvisioningStatus = ProvisioningStatus,
                    ProvisioningStatusMessage = ProvisioningStatusMessage,
                    OldSubscription = OldSubscription,
                    ProvisioningOrder = ProvisioningOrder,
                    LastProvisioningAttemptTime = LastProvisioningAttemptTime,
                    ProvisioningAttempts = ProvisioningAttempts,
                    IsProvisioningInProgress = IsProvisioningInProgress,
                    IsDiscountTransferable = IsDiscountTransferable
                };

                if (CustomAttributes != null)
                {
                    foreach (KeyValuePair<String, String> attribute in CustomAttributes)
                    {
                        // Each attribute entity gets a reference to the new parent, so a
                        // dictionary with two keys gives two child rows tied to returnValue.
                        returnValue.CustomAttributes.Add(new SubscriptionCustomAttributeData(attribute.Key, attribute.Value, returnValue));
                    }
                }

                // Always set, so the returned entity has a non-null notification list even when
                // this object has none.
                returnValue.Notifications = new List<SubscriptionNotificationData>();
                if (Notifications != null)
                {
                    foreach (SubscriptionNotification notification in Notifications)
                    {
                        // The cast needs the notification's DataObject to be a
                        // SubscriptionNotificationData. The back-reference is then pointed at the
                        // new entity, not at any entity the notification came from.
                        var n = (SubscriptionNotificationData)notification.DataObject;
                        n.Subscription = returnValue;
                        returnValue.Notifications.Add(n);
                    }
                }

                return returnValue;
            }
            set
            {
                // A null entity leaves every field of this object as it was.
                if (value == null)
                {
                    return;
                }

                Id = value.Id;
                CreatedByAccountId = value.CreatedByAccount;
                AccountId = value.Account;
                CustomerId = value.CustomerId;

                // Dictionary.Add throws ArgumentException if the entity holds two attributes with
                // the same Name.
                CustomAttributes = new Dictionary<string, string>();
                if (value.CustomAttributes != null)
                {
                    foreach (var attribute in value.CustomAttributes)
                    {
                        CustomAttributes.Add(attribute.Name, attribute.Value);
                    }
                }

                Deleted = value.Deleted;
                Description = value.Description;
                State = value.State;
                Type = value.Type;
                Currency = value.Currency;
                Recurring = value.Recurring;
                // A missing invoice is shown as Guid.Empty, not null.
                InvoiceId = value.Invoice != null ? value.Invoice.Id : Guid.Empty;
                // value.Item is read here and again for ItemName with no null check, so the entity
                // must have its item loaded.
                ItemId = value.Item.Id;
                Item = new Item { DataObject = value.Item };
                Discount = value.Discount;
                Quantity = value.Quantity;
                // Prices are rebuilt from the entity every time. A null price collection leaves an
                // empty list, not the previous prices.
                SubscriptionPrices = new List<SubscriptionPrice>();
                ProvisioningStatus = value.ProvisioningStatus;
                // Payment is "OK" only when an invoice exists and its status is Closed (paid). A missing or
                // unpaid invoice gives "FALSE".
                Payment = value.Invoice == null ? "FALSE" : value.Invoice.Status == (int)InvoiceStatus.Closed ? "OK" : "FALSE";
                ProvisioningStatusMessage = value.ProvisioningStatusMessage;
                OldSubscription = value.OldSubscription;
                ProvisioningAttempts = value.ProvisioningAttempts;

                if (value.SubscriptionPrices != null)
                {
                    foreach (var p in value.SubscriptionPrices)
                    {
                        SubscriptionPrices.Add(new SubscriptionPrice { DataObject = p });
                    }
                }

                NextRenewalDate = value.NextRenewalDate;
                RenewalPeriod = value.RenewalPeriod;
                RenewalPeriodUnit = value.RenewalPeriodUnit;
                StartDate = value.StartDate;
                ExpirationDate = value.ExpirationDate;
                ItemName = value.Item.Name;
                FriendlyId = value.FriendlyId;
                ProvisioningOrder = value.ProvisioningOrder;
                LastProvisioningAttemptTime = value.LastProvisioningAttemptTime;
                IsProvisioningInProgress = value.IsProvisioningInProgress;
                IsDiscountTransferable = value.IsDiscountTransferable;

                Notifications = new List<SubscriptionNotification>();
                if (value.Notifications != null)
                {
                    foreach (var notification in value.Notifications)
                    {
                        Notifications.Add(new SubscriptionNotification { DataObject = notification });
                    }
                }
            }
        }

        /// <summary>
        /// Hands the start date, this object's RenewalPeriod and its RenewalPeriodUnit to
        /// SubscriptionHelper; the result is compared with NextRenewalDate in
        /// CalculateProrateCoeficient.
        /// </summary>
        public DateTime CalculateNextRenewalDate(DateTime startDate)
        {
            return SubscriptionHelper.CalculateNextRenewalDate(startDate, RenewalPeriod, RenewalPeriodUnit);
        }

        /// <summary>
        /// Returns the part of the current renewal period left between startDate and
        /// NextRenewalDate. It returns 1 when there is no period or unit, or when a full period
        /// from startDate lands exactly on NextRenewalDate. Example: with a 30 Day period,
        /// NextRenewalDate 12 days after startDate, and a recalculated date that differs, the
        /// period is 30 days and the remainder 12, giving 12/30 = 0.4.
        /// </summary>
        public decimal CalculateProrateCoeficient(DateTime startDate)
        {
            if (RenewalPeriod == 0 || String.IsNullOrEmpty(RenewalPeriodUnit))
            {
                return 1M;
            }

            decimal returnValue = 1M;
            if (CalculateNextRenewalDate(startDate) != NextRenewalDate)
            {
                DateTime prevRenewalDate;
                // Only "Day" and "Month" are matched by name; any other non-empty unit is stepped
                // back in years.
                switch (RenewalPeriodUnit)
                {
                    case "Day":
                        prevRenewalDate = NextRenewalDate.AddDays(-RenewalPeriod);
                        break;
                    case "Month":
                        prevRenewalDate = NextRenewalDate.AddMonths(-RenewalPeriod);
                        break;
                    default:
                        prevRenewalDate = NextRenewalDate.AddYears(-RenewalPeriod);
                        break;
                }

                // Using .Date drops the time of day, so both spans are whole calendar days.
                var days = (NextRenewalDate.Date - prevRenewalDate.Date);
                var renewDays = (NextRenewalDate.Date - startDate.Date);

                // Guards both divisions: a zero-length period, or a startDate on the same day as
                // NextRenewalDate, gives 1 instead of dividing by zero or returning 0.
                if (days.TotalDays != 0 && renewDays.TotalDays != 0)
                {
                    returnValue = Convert.ToDecimal(renewDays.TotalDays) / Convert.ToDecimal(days.TotalDays);
                }
                else
                {
                    returnValue = 1M;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Writes this object's values into an entity that already exists, so child attribute
        /// entities keep their identity where names still match. Id, Deleted, invoice, item and
        /// prices are not touched. LastChangeTime is set to local time with DateTime.Now. A null
        /// entity is ignored.
        /// </summary>
        public void UpdateDataObject(SubscriptionData dataObject)
        {
            if (dataObject == null)
            {
                return;
            }

            dataObject.Description = Description;
            dataObject.State = State;
            dataObject.Type = Type;
            dataObject.Account = AccountId;
            dataObject.CreatedByAccount = CreatedByAccountId;
            dataObject.Currency = Currency;
            dataObject.Recurring = Recurring;
            dataObject.NextRenewalDate = NextRenewalDate;
            dataObject.RenewalPeriod = RenewalPeriod;
            dataObject.RenewalPeriodUnit = RenewalPeriodUnit;
            dataObject.StartDate = StartDate;
            dataObject.ExpirationDate = ExpirationDate;
            dataObject.Discount = Discount;
            dataObject.Quantity = Quantity;
            dataObject.CustomerId = CustomerId;
            dataObject.FriendlyId = FriendlyId;
            dataObject.ProvisioningStatus = ProvisioningStatus;
            dataObject.ProvisioningStatusMessage = ProvisioningStatusMessage;
            dataObject.OldSubscription = OldSubscription;
            dataObject.LastChangeTime = DateTime.Now;
            dataObject.ProvisioningOrder = ProvisioningOrder;
            dataObject.LastProvisioningAttemptTime = LastProvisioningAttemptTime;
            dataObject.ProvisioningAttempts = ProvisioningAttempts;
            dataObject.IsProvisioningInProgress = IsProvisioningInProgress;
            dataObject.IsDiscountTransferable = IsDiscountTransferable;

            // The entity's CustomAttributes collection must be non-null; an empty or null
            // dictionary clears every attribute entity.
            if (CustomAttributes == null || CustomAttributes.Count == 0)
            {
                dataObject.CustomAttributes.Clear();
            }
            else
            {
                // Loops over a copy because removing from the collection while enumerating it
                // would throw InvalidOperationException.
                foreach (var attr in new List<SubscriptionCustomAttributeData>(dataObject.CustomAttributes))
                {
                    if (CustomAttributes.ContainsKey(attr.Name))
                    {
                        attr.Value = CustomAttributes[attr.Name];
                    }
                    else
                    {
                        dataObject.CustomAttributes.Remove(attr);
                    }
                }

                // Adds entities only for keys that have none yet. Example: entity attributes {a,
                // b} and dictionary {b, c} leave a removed, b updated in place and c added, giving
                // {b, c}.
                var attrs = new List<SubscriptionCustomAttributeData>(dataObject.CustomAttributes);
                foreach (var pair in CustomAttributes.Where(pair => attrs.Find(x => x.Name == pair.Key) == null))
                {
                    dataObject.CustomAttributes.Add(new SubscriptionCustomAttributeData(pair.Key, pair.Value, dataObject));
                }
            }

            // Unlike attributes, notifications are not merged: the list is emptied or created,
            // then refilled.
            if (dataObject.Notifications == null)
            {
                dataObject.Notifications = new List<SubscriptionNotificationData>();
            }
            else
            {
                dataObject.Notifications.Clear();
            }

            if (Notifications != null)
            {
                foreach (var notification in Notifications)
                {
                    // Each notification supplies a fresh data object whose back-reference is set
                    // to the entity being updated before it is added.
                    var n = (SubscriptionNotificationData)notification.DataObject;
                    n.Subscription = dataObject;
                    dataObject.Notifications.Add(n);
                }
            }
        }
    }
}
