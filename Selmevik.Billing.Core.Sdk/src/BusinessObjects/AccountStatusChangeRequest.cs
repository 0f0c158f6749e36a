/*
 * Maps an account status change request between its serializable business form and the
 * AccountStatusChangeRequestData entity. The DataObject getter builds a new entity, the setter
 * fills this object from one, and UpdateDataObject writes into an existing entity. Status is
 * stored as an int and Origin through its own DataObject. Each custom attribute is converted
 * separately and, on the way to the entity, linked back to its parent through Request.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Selmevik.Billing.Core.DataLayer.Entities;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects {
    [DataContract]
    public class AccountStatusChangeRequest : IBusinessObject<AccountStatusChangeRequestData> {
        
        #region IBusinessObject Members
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public Guid CustomerId { get; set; }

        [DataMember]
        public Guid ResellerId { get; set; }
        
        [DataMember]
        public TerminationOrigin Origin { get; set; }

        [DataMember]
        public string Reason { get; set; }

        [DataMember]
        public AccountStatusChangeRequestStatusType Status { get; set; }

        [DataMember]
        public IList<AccountStatusChangeRequestCustomAttribute> CustomAttributes { get; set; }

        [DataMember]
        public Guid CreatedByAccountId { get; set; }

        [DataMember]
        public System.DateTime CreatedTime { get; set; }

        [DataMember]
        public System.DateTime LastChangeTime { get; set; }

        /// <summary>
        /// Each read builds a new entity, so changes made to the returned object do not flow back
        /// into this instance. Origin must be set, because its DataObject is read unconditionally.
        /// </summary>
        public AccountStatusChangeRequestData DataObject {
            get
            {
                AccountStatusChangeRequestData dataObject = new AccountStatusChangeRequestData()
                {
                    Id = this.Id,
                    CustomerId = this.CustomerId,
                    ResellerId = this.ResellerId,
                    Origin = this.Origin.DataObject,
                    Reason = this.Reason,
                    Status = (int)this.Status,
                    CustomAttributes = new List<AccountStatusChangeRequestCustomAttributeData>(),
                    CreatedByAccountId = this.CreatedByAccountId,
                    CreatedTime = this.CreatedTime,
                    LastChangeTime = this.LastChangeTime
                };

                // A null attribute list gives the entity an empty collection rather than a null
                // one.
                if (this.CustomAttributes != null)
                {
                    foreach (AccountStatusChangeRequestCustomAttribute ca in this.CustomAttributes)
                    {
                        AccountStatusChangeRequestCustomAttributeData caData = ca.DataObject;
                        // The back-reference points each attribute entity at the parent built in
                        // this call, not at any other copy.
                        caData.Request = dataObject;
                        dataObject.CustomAttributes.Add(caData);
                    }
                }

                return dataObject;
            }
            set
            {
                // A null entity is ignored and leaves every current value in place.
                if (value == null)
                    return;

                this.Id = value.Id;
                this.CustomerId = value.CustomerId;
                this.ResellerId = value.ResellerId;
                this.Origin = new TerminationOrigin() { DataObject = value.Origin };
                this.Reason = value.Reason;
                // The cast does no range check, so a stored int that is not a defined enum member
                // is kept as that raw value.
                this.Status = (AccountStatusChangeRequestStatusType) value.Status;
                // The attribute list is replaced, not merged; a null collection on the entity
                // leaves an empty list.
                this.CustomAttributes = new List<AccountStatusChangeRequestCustomAttribute>();
                this.CreatedByAccountId = value.CreatedByAccountId;
                this.CreatedTime = value.CreatedTime;
                this.LastChangeTime = value.LastChangeTime;

                if (value.CustomAttributes != null)
                {
                    foreach(AccountStatusChangeRequestCustomAttributeData ca in value.CustomAttributes)
                    {
                        this.CustomAttributes.Add(new AccountStatusChangeRequestCustomAttribute() { DataObject = ca });
                    }
                }
            }
        }

        /// <summary>
        /// Writes this object's values into an entity the caller already holds, instead of creating
        /// a new one. A null entity is ignored.
        /// </summary>
        public void UpdateDataObject(AccountStatusChangeRequestData dataObject) {
            if (dataObject == null)
                return;

            dataObject.Id = Id;
            dataObject.CustomerId = CustomerId;
            dataObject.ResellerId = ResellerId;
            dataObject.Origin = Origin.DataObject;
            dataObject.Reason = Reason;
            dataObject.Status = (int)Status;
            dataObject.CreatedByAccountId = CreatedByAccountId;
            dataObject.CreatedTime = CreatedTime;
            dataObject.LastChangeTime = LastChangeTime;

            // With attributes present, the entity's existing collection must be non-null. It is
            // cleared and refilled with newly converted, back-linked entries.
            if (CustomAttributes != null)
            {
                dataObject.CustomAttributes.Clear();
                foreach (AccountStatusChangeRequestCustomAttribute ca in CustomAttributes)
                {
                    AccountStatusChangeRequestCustomAttributeData caData = ca.DataObject;
                    caData.Request = dataObject;
                    dataObject.CustomAttributes.Add(caData);
                }
            }
            else
            {
                // With no attributes here, the entity's collection is replaced by a new empty list
                // rather than cleared.
                dataObject.CustomAttributes = new List<AccountStatusChangeRequestCustomAttributeData>();
            }
        }
        #endregion
    }
}
