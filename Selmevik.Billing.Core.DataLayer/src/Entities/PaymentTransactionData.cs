/*
 * Captures one payment attempt: the payment profile, plugin names, provider transaction id and
 * reference, amount and currency, status fields, return URL, timestamps and custom attributes. The
 * full constructor sets everything except StatusCodeDescription and TransactionReferenceType,
 * which stay null and 0 until assigned. Equals and GetHashCode use only Id and demand the exact
 * same runtime type.
 */
using System;
using System.Collections.Generic;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// PaymentTransactionData
    /// </summary>
    [Serializable]
    public class PaymentTransactionData : IDataObject
    {
        /// <summary>
        /// Supplies a null profile, empty strings, amount 0 and two separate local DateTime.Now
        /// reads. It also passes a fresh empty attribute list, so Attributes is not null after
        /// default construction.
        /// </summary>
        public PaymentTransactionData()
            : this(null, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, 0, string.Empty, string.Empty, DateTime.Now, DateTime.Now, new List<PaymentTransactionCustomAttributeData>())
        {
        }

        public PaymentTransactionData(PaymentProfileData paymentProfile, string status, string statusCode, string pluginName, string guiPluginName, string transactionId, string transactionReference, string paymentMethod, decimal amount, string currencyCode, string returnUrl, DateTime creationTime, DateTime lastChangeTime, IList<PaymentTransactionCustomAttributeData> attributes)
        {
            this.PaymentProfile = paymentProfile;
            this.Status = status;
            this.StatusCode = statusCode;
            this.PluginName = pluginName;
            this.GuiPluginName = guiPluginName;
            this.TransactionId = transactionId;
            this.TransactionReference = transactionReference;
            this.PaymentMethod = paymentMethod;
            // Amount is stored as a decimal with no check on its sign or its currency.
            this.Amount = amount;
            this.CurrencyCode = currencyCode;
            this.ReturnUrl = returnUrl;
            this.CreationTime = creationTime;
            this.LastChangeTime = lastChangeTime;
            // Stores the caller's list reference, so later changes to that list show through
            // Attributes; passing null leaves Attributes null.
            this.Attributes = attributes;
        }

        public virtual Guid Id { get; set; }
        public virtual PaymentProfileData PaymentProfile { get; set; }
        public virtual string Status { get; set; }
        public virtual string StatusCode { get; set; }
        public virtual string StatusCodeDescription { get; set; }
        public virtual string PluginName { get; set; }
        public virtual string GuiPluginName { get; set; }
        public virtual string TransactionId { get; set; }
        public virtual string TransactionReference { get; set; }
        public virtual int TransactionReferenceType { get; set; }
        public virtual decimal Amount { get; set; }
        public virtual string CurrencyCode { get; set; }
        public virtual DateTime CreationTime { get; set; }
        public virtual DateTime LastChangeTime { get; set; }
        public virtual string PaymentMethod { get; set; }
        public virtual string ReturnUrl { get; set; }
        public virtual IList<PaymentTransactionCustomAttributeData> Attributes { get; set; }

        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }

            if (obj == null || obj.GetType() != this.GetType())
            {
                return false;
            }

            PaymentTransactionData castObject = (PaymentTransactionData)obj;
            return (this.Id == castObject.Id);
        }

        public override int GetHashCode()
        {
            int hashCode = 57;
            // Multiplies the Id hash by 27 and by 57, that is by 1539; a hash of -1 gives -1539.
            hashCode = 27 * hashCode * this.Id.GetHashCode();
            return hashCode;
        }
    }
}
