/*
 * Maps an account reactivation request between its business object and its
 * AccountReactivationRequestData form, adding a reactivation date to the members it shares with
 * AccountStatusChangeRequest. The getter builds a new data object from scratch, while the setter
 * and UpdateDataObject pass the shared members to the base class and then handle the date
 * themselves.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using Selmevik.Common;
using Selmevik.Billing.Core.DataLayer;
using Selmevik.Billing.Core.DataLayer.Entities;
using NHibernate.Linq;
using NHibernate.Criterion;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    [DataContract]
    public class AccountReactivationRequest : AccountStatusChangeRequest, IBusinessObject<AccountReactivationRequestData>
    {
        [DataMember]
        public DateTime ReactivationDate { get; set; }

        #region IBusinessObject Members

        /// <summary>
        /// Hides the base DataObject with one typed to the reactivation data, so callers holding a
        /// reference of the base type reach the base member instead.
        /// </summary>
        public new AccountReactivationRequestData DataObject
        {
            get
            {
                var data = new AccountReactivationRequestData
                {
                    Id = this.Id,
                    CustomerId = this.CustomerId,
                    ResellerId = this.ResellerId,
                    ReactivationDate = this.ReactivationDate,
                    Origin = this.Origin.DataObject,
                    Reason = this.Reason,
                    Status = (int)this.Status,
                    CustomAttributes = new List<AccountStatusChangeRequestCustomAttributeData>(),
                    CreatedByAccountId = this.CreatedByAccountId,
                    CreatedTime = this.CreatedTime,
                    LastChangeTime = this.LastChangeTime
                };

                // Custom attributes are optional; when they are null the data object keeps its
                // empty list rather than null.
                if (this.CustomAttributes != null)
                {
                    foreach (var customAttribute in this.CustomAttributes)
                    {
                        var customAttributeData = customAttribute.DataObject;
                        // Each converted attribute is pointed back at the data object being built,
                        // so every child refers to its new parent request.
                        customAttributeData.Request = data;

                        data.CustomAttributes.Add(customAttributeData);
                    }
                }

                return data;
            }

            set
            {
                if (value == null)
                {
                    // In that case ignore, just that value can't be treated as
                    // BusinessObject, so we should use just is for accessing
                    // their values.

                    return;
                }

                // The base setter fills the shared members first, so only the reactivation date is
                // copied here.
                base.DataObject = value;
                this.ReactivationDate = value.ReactivationDate;
            }
        }

        public void UpdateDataObject(AccountReactivationRequestData dataObject)
        {
            base.UpdateDataObject(dataObject);

            dataObject.ReactivationDate = this.ReactivationDate;
        }

        #endregion
    }
}
