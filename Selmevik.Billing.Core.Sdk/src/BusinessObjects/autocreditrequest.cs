/*
 * Converts an autocredit request between this serializable business object and its
 * AutocreditRequestData entity. The DataObject getter builds a new entity without Id, the setter
 * loads every field including Id, and UpdateDataObject copies the four non-key fields onto an
 * existing entity.
 */
using System;
using Selmevik.Billing.Core.DataLayer.Entities;
using System.Runtime.Serialization;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    [DataContract]
    public class AutocreditRequest : IBusinessObject<AutocreditRequestData>
    {
        public const string StatusPending = "PENDING";
        public const string StatusFinished = "FINISHED";

        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public Guid Invoice { get; set; }

        [DataMember]
        public Guid Customer { get; set; }

        [DataMember]
        public DateTime RequestTime { get; set; }

        [DataMember]
        public string Status { get; set; }

        public AutocreditRequestData DataObject
        {
            get
            {
                // A fresh entity is built on every read and Id is not copied, so the entity's key
                // is left at its default.
                AutocreditRequestData request = new AutocreditRequestData()
                {
                    Invoice = this.Invoice,
                    Customer = Customer,
                    RequestedTime = RequestTime,
                    Status = Status
                };

                return request;
            }
            set
            {
                if (value == null)
                    return;

                // Id is copied only in this direction, from entity to business object.
                Id = value.Id;
                Customer = value.Customer;
                this.Invoice = value.Invoice;
                RequestTime = value.RequestedTime;
                Status = value.Status;
            }
        }

        /// <summary>
        /// Overwrites fields in place and leaves dataObject.Id untouched; a null argument throws.
        /// </summary>
        public void UpdateDataObject(AutocreditRequestData dataObject)
        {
            dataObject.Customer = Customer;
            dataObject.Invoice = this.Invoice;
            dataObject.RequestedTime = RequestTime;
            dataObject.Status = Status;
        }
    }
}
