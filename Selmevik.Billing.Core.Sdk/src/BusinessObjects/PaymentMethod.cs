/*
 * Holds two serializable payment types. PaymentMethod maps to and from PaymentMethodData through
 * DataObject and UpdateDataObject. PaymentProfile is a plain data contract with no mapping logic.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Selmevik.Billing.Core.DataLayer.Entities;
using Selmevik.Billing.Core.Sdk.Exceptions;
using Selmevik.Billing.Core.Sdk.Plugins;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    [DataContract]
    public class PaymentMethod : IBusinessObject<PaymentMethodData>
    {
        [DataMember]
        public Guid Id { get; private set; }

        [DataMember]
        public string PaymentProvider { get; set; }

        public PaymentMethodData DataObject
        {
            // The getter builds a new data object holding only PaymentProvider; Id is not set on
            // it.
            get
            {
                return new PaymentMethodData
                {
                    PaymentProvider = PaymentProvider
                };
            }
            set
            {
                // A null value is ignored, leaving the current Id and PaymentProvider unchanged.
                if (value != null)
                {
                    this.Id = value.Id;
                    this.PaymentProvider = value.PaymentProvider;
                }
            }
        }

        /// <summary>
        /// Copies only PaymentProvider onto an existing data object, so that object keeps its own
        /// Id.
        /// </summary>
        public void UpdateDataObject(PaymentMethodData dataObject)
        {
            dataObject.PaymentProvider = this.PaymentProvider;
        }
    }

    [DataContract]
    public class PaymentProfile
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public Guid AccountId { get; set; }

        [DataMember]
        public PaymentProfileStatus Status { get; set; }

        [DataMember]
        public string PaymentMethod { get; set; }

        [DataMember]
        public string PluginName { get; set; }

        [DataMember]
        public string GuiPluginName { get; set; }

        [DataMember]
        public int NumberOfTransactions { get; set; }

        /// <summary>
        /// Attributes is not initialised here and stays null until assigned.
        /// </summary>
        [DataMember]
        public Dictionary<string, string> Attributes { get; set; }
    }
}
