/*
 * Converts a data-layer PaymentTransactionData entity into a data-contract object. The constructor
 * copies the scalar fields, casts the stored reference type and profile status to SDK enums, and
 * turns the name/value attribute collections of the transaction and its optional payment profile
 * into dictionaries. RedirectUrl is never read from the entity, so callers must set it themselves.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Selmevik.Billing.Core.DataLayer.Entities;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    [DataContract]
    public class PaymentTransaction
    {
        /// <summary>
        /// Status is a plain string, so these constants are the named values to compare it against.
        /// </summary>
        [DataMember]
        public const string Ok = "OK";
        [DataMember]
        public const string InProgress = "IN_PROGRESS";
        [DataMember]
        public const string Failed = "FAILED";

        /// <summary>
        /// Leaves every property at its default: Attributes and PaymentProfile are null and Id is
        /// Guid.Empty.
        /// </summary>
        public PaymentTransaction() { }

        public PaymentTransaction(PaymentTransactionData data)
        {
            Amount = data.Amount;
            CurrencyCode = data.CurrencyCode;
            CreationTime = data.CreationTime;
            Id = data.Id;
            LastChangeTime = data.LastChangeTime;
            PluginName = data.PluginName;
            GuiPluginName = data.GuiPluginName;
            PaymentMethod = data.PaymentMethod;
            Status = data.Status;
            StatusCode = data.StatusCode;
            ReturnUrl = data.ReturnUrl;
            StatusCodeDescription = data.StatusCodeDescription;
            TransactionId = data.TransactionId;
            TransactionReference = data.TransactionReference;
            // This numeric enum cast does no validation, so a stored value with no matching member
            // passes through unchanged.
            TransactionReferenceType = (TransactionReferenceType)data.TransactionReferenceType;
            Attributes = new Dictionary<string, string>();
            // data.Attributes must be non-null, and Dictionary.Add throws ArgumentException on a
            // duplicate name, so two attributes both named "x" abort the whole construction.
            foreach (var attribute in data.Attributes)
            {
                Attributes.Add(attribute.Name, attribute.Value);
            }

            // The profile stays null when the entity has no linked profile.
            PaymentProfile = null;

            if (data.PaymentProfile != null)
            {
                PaymentProfile = new PaymentProfile
                {
                    Id = data.PaymentProfile.Id,
                    AccountId = data.PaymentProfile.AccountId,
                    Status = (PaymentProfileStatus)data.PaymentProfile.Status
                };

                PaymentProfile.Attributes = new Dictionary<string, string>();
                // The profile's attributes follow the same rule: a repeated name throws.
                foreach (var attribute in data.PaymentProfile.Attributes)
                {
                    PaymentProfile.Attributes.Add(attribute.Name, attribute.Value);
                }
            }
        }

        /// <summary>
        /// The setter is private, so outside code can't change Id once the object has been built.
        /// </summary>
        [DataMember]
        public Guid Id { get; private set; }
        [DataMember]
        public PaymentProfile PaymentProfile { get; set; }
        [DataMember]
        public string Status { get; set; }
        [DataMember]
        public string StatusCode { get; set; }
        [DataMember]
        public string StatusCodeDescription { get; set; }
        [DataMember]
        public string PluginName { get; set; }
        [DataMember]
        public string GuiPluginName { get; set; }
        [DataMember]
        public string PaymentMethod { get; set; }
        [DataMember]
        public string TransactionId { get; set; }
        [DataMember]
        public string TransactionReference { get; set; }
        [DataMember]
        public TransactionReferenceType TransactionReferenceType { get; set; }
        [DataMember]
        public decimal Amount { get; set; }
        [DataMember]
        public string CurrencyCode { get; set; }
        [DataMember]
        public string ReturnUrl { get; set; }
        [DataMember]
        public DateTime CreationTime { get; set; }
        [DataMember]
        public DateTime LastChangeTime { get; set; }
        [DataMember]
        public Dictionary<string, string> Attributes { get; set; }
        [DataMember]
        public string RedirectUrl { get; set; }
    }
}
