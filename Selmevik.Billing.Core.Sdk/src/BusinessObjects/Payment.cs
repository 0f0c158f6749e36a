/*
 * Maps a payment between this transfer form, which has an enum status and a name-to-value
 * dictionary of custom attributes, and the PaymentData entity, which has an int status and a list
 * of PaymentCustomAttributeData. The DataObject getter builds a new PaymentData, the setter loads
 * this object from one, and UpdateDataObject writes into an existing entity. Invoices and currency
 * are converted through their own DataObject properties. The getter and setter fill unset
 * timestamps with the current local time, but UpdateDataObject does not.
 */
namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    using Selmevik.Billing.Core.Sdk;
    using Selmevik.Billing.Core.DataLayer;
    using Selmevik.Billing.Core.Sdk.BusinessObjects;
    using Selmevik.Billing.Core.DataLayer.Entities;

    #region Data contracts

    [DataContract]
    public class Payment : IBusinessObject<PaymentData>
    {
        #region Properties

        /// <summary>
        /// Gets the id of payment.
        /// </summary>
        [DataMember]
        public Guid Id { get; private set; }

        /// <summary>
        /// Gets or sets the payment method provider.
        /// </summary>
        [DataMember]
        public PaymentMethodEnum PaymentMethodProvider { get; set; }

        /// <summary>
        /// Sets the id of the user creating this payment.
        /// </summary>
        [DataMember]
        public Guid CreatedByAccountId { get; set; }

        /// <summary>
        /// Gets or sets the payment description.
        /// </summary>
        [DataMember]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the payment amount.
        /// </summary>
        [DataMember]
        public decimal Amount { get; set; }

        /// <summary>
        /// Gets or sets the payment status.
        /// </summary>
        [DataMember]
        public PaymentStatus Status { get; set; }

        /// <summary>
        /// Sets the invoice reference number of the payment.
        /// </summary>
        [DataMember]
        public string InvoiceReferenceNumber { get; set; }

        /// <summary>
        /// Gets or sets the invoice attached to this transaction in order to pay it.
        /// </summary>
        [DataMember]
        public Invoice Invoice { get; set; }

        /// <summary>
        /// Gets or sets the invoice attached to this transaction as another invoice. It is not the old, but the new invoice created as a result of this payment.
        /// </summary>
        [DataMember]
        public Invoice NewInvoice { get; set; }

        /// <summary>
        /// The DateTime default means the value is not set, and the getter and setter replace it
        /// with DateTime.Now.
        /// </summary>
        [DataMember]
        public DateTime CreatedTime { get; set; }

        [DataMember]
        public DateTime LastChangedTime { get; set; }

        /// <summary>
        /// Keys are attribute names. In the entity each pair becomes a PaymentCustomAttributeData
        /// that points back to its PaymentData.
        /// </summary>
        [DataMember]
        public Dictionary<string, string> CustomAttributes { get; set; }

        [DataMember]
        public string DocumentId { get; set; }
        /// <summary>
        /// Currency used in transaction.
        /// </summary>
        [DataMember]
        public Currency Currency { get; set; }

        [DataMember]
        public virtual string BatchId { get; set; }

        [DataMember]
        public string PaymentTransactionId { get; set; }

        #endregion Properties

        public PaymentData DataObject
        {
            get
            {
                // The constructor receives Id, DocumentId, Amount, Status as an int and
                // InvoiceReferenceNumber, and the lines below set the remaining fields.
                PaymentData paymentData = new PaymentData(Id , DocumentId , Amount , (int)Status , InvoiceReferenceNumber);

                paymentData.DocumentId = DocumentId;
                paymentData.Status = (int) Status;
                paymentData.InvoiceReferenceNumber = InvoiceReferenceNumber;
                paymentData.BatchId = BatchId;
                paymentData.CreatedByAccount = CreatedByAccountId;
                // For example, a Payment made with new Payment() has CreatedTime 0001-01-01, so
                // each read of DataObject stamps the current time and two reads can differ.
                paymentData.CreatedTime = (CreatedTime == default(DateTime)) ? DateTime.Now : CreatedTime;
                paymentData.Description = Description;
                // A null Invoice or NewInvoice is left unset on the new entity.
                if (Invoice != null)
                {
                    paymentData.Invoice = Invoice.DataObject;
                }                

                if (NewInvoice != null)
                {
                    paymentData.NewInvoice = NewInvoice.DataObject;
                }

                // Currency has no null check, so it must be set before DataObject is read.
                paymentData.Currency = Currency.DataObject;
                paymentData.LastChangeTime = (LastChangedTime == default(DateTime)) ? DateTime.Now : LastChangedTime;
                paymentData.PaymentTransactionId = PaymentTransactionId;

                // Works whether the constructor left the list null or already created it, so the
                // entity ends up holding only this object's attributes.
                if (paymentData.CustomAttributes == null)
                    paymentData.CustomAttributes = new List<PaymentCustomAttributeData>();
                else
                    paymentData.CustomAttributes.Clear();

                if (CustomAttributes != null)
                    foreach (KeyValuePair<string, string> keyValuePair in CustomAttributes)
                        paymentData.CustomAttributes.Add(new PaymentCustomAttributeData(keyValuePair.Key, keyValuePair.Value, paymentData));

                return paymentData;

            }
            set
            {
                // A null value leaves every property unchanged.
                if (value != null)
                {
                    Id = value.Id;
                    Amount = value.Amount;
                    Description = value.Description;
                    CreatedByAccountId = value.CreatedByAccount;
                    BatchId = value.BatchId;
                    Amount = value.Amount;
                    CreatedByAccountId = value.CreatedByAccount;
                    // An entity with an unset CreatedTime loads as the current time, so the
                    // default value never reaches this object.
                    CreatedTime = (value.CreatedTime == default(DateTime)) ? DateTime.Now : value.CreatedTime;                    
                    Description = value.Description;
                    DocumentId = value.DocumentId;
                    PaymentTransactionId = value.PaymentTransactionId;
                    Id = value.Id;
                    // When the entity has no invoice, the current Invoice or NewInvoice is kept
                    // rather than cleared.
                    if (value.Invoice != null)
                        Invoice = new Invoice { DataObject = value.Invoice };
                    if (value.NewInvoice != null)
                        NewInvoice = new Invoice { DataObject = value.NewInvoice };
                    Currency = new Currency { DataObject = value.Currency };
                    InvoiceReferenceNumber = value.InvoiceReferenceNumber;
                    LastChangedTime = (value.LastChangeTime == default(DateTime)) ? DateTime.Now : value.LastChangeTime;
                    // The int is cast without a range check, so a number with no PaymentStatus
                    // member is kept as that number.
                    Status = (PaymentStatus)value.Status;
                    Status = (PaymentStatus)value.Status;
                    InvoiceReferenceNumber = value.InvoiceReferenceNumber;
                    // Enum.IsDefined with a string matches member names only, and case matters. A
                    // provider string equal to a PaymentMethodEnum name parses to that member,
                    // while a name in different case or a numeric string such as "1" gives
                    // Undefined. value.PaymentMethod must not be null.
                    PaymentMethodProvider = Enum.IsDefined(typeof(PaymentMethodEnum), value.PaymentMethod.PaymentProvider) ? (PaymentMethodEnum)Enum.Parse(typeof(PaymentMethodEnum), value.PaymentMethod.PaymentProvider) : PaymentMethodEnum.Undefined;
                    // The dictionary is rebuilt from scratch. Dictionary.Add throws
                    // ArgumentException if two entity attributes share a Name, and
                    // ArgumentNullException on a null Name.
                    CustomAttributes = new Dictionary<string, string>();
                    if (value.CustomAttributes != null)
                        foreach (PaymentCustomAttributeData customAttribute in value.CustomAttributes)
                            CustomAttributes.Add(customAttribute.Name, customAttribute.Value);
                }
            }
        }

        /// <summary>
        /// Copies this object's values into an existing entity without touching its Id; a null
        /// entity is ignored.
        /// </summary>
        public void UpdateDataObject(PaymentData paymentData)
        {
            if (paymentData == null)
                return;

            paymentData.InvoiceReferenceNumber = InvoiceReferenceNumber;
            paymentData.Amount = Amount;
            paymentData.DocumentId = DocumentId;
            paymentData.Status = (int)Status;
            paymentData.BatchId = BatchId;
            paymentData.CreatedByAccount = CreatedByAccountId;
            paymentData.PaymentTransactionId = PaymentTransactionId;
            // Unlike the getter, this copies the timestamps as they are, so an unset CreatedTime
            // or LastChangedTime writes DateTime's default value.
            paymentData.CreatedTime = CreatedTime;
            paymentData.Description = Description;

            // An invoice is only replaced when one is present here, so a null Invoice leaves the
            // entity's invoice as it was.
            if (Invoice != null)
                paymentData.Invoice = Invoice.DataObject;

            if (NewInvoice != null)
                paymentData.NewInvoice = NewInvoice.DataObject;

            paymentData.Currency = Currency.DataObject;
            paymentData.LastChangeTime = LastChangedTime;

            // The entity's existing attribute list is cleared and refilled, so attributes missing
            // from the dictionary are dropped.
            if (paymentData.CustomAttributes == null)
                paymentData.CustomAttributes = new List<PaymentCustomAttributeData>();
            else
                paymentData.CustomAttributes.Clear();

            if (CustomAttributes != null)
                foreach (KeyValuePair<string, string> keyValuePair in CustomAttributes)
                    paymentData.CustomAttributes.Add(new PaymentCustomAttributeData(keyValuePair.Key, keyValuePair.Value, paymentData));
        }
    }

    #endregion
}
