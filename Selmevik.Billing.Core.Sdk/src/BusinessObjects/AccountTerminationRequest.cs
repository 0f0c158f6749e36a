/*
 * Extends the status-change request with a termination date, a termination option and an optional
 * reactivation period in days, and maps them to and from AccountTerminationRequestData. Reading
 * DataObject builds a new entity from the current values, including the custom attributes.
 * Assigning DataObject copies the fields back in through the base setter. UpdateDataObject writes
 * the values onto an entity the caller already holds.
 */
namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    using System;
    using System.Runtime.Serialization;
    using Selmevik.Billing.Core.DataLayer;
    using Selmevik.Billing.Core.DataLayer.Entities;
    using Selmevik.Billing.Core.DataLayer.Repositories;

    /// <summary>
    /// Holds information about the account termination request.
    /// </summary>
    [DataContract]
    public class AccountTerminationRequest : 
        AccountStatusChangeRequest, IBusinessObject<AccountTerminationRequestData>
    {
        /// <summary>
        /// Gets or sets account termination date.
        /// </summary>
        [DataMember]
        public DateTime TerminationDate { get; set; }

        /// <summary>
        /// Gets or sets account termination option.
        /// </summary>
        [DataMember]
        public TerminationOption TerminationOption { get; set; }

        /// <summary>
        /// Gets or sets the account reactivation period (in days).
        /// </summary>
        [DataMember]
        public int? ReactivationPeriod { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="AccountTerminationRequestData"/> of the business object.
        /// </summary>
        public new AccountTerminationRequestData DataObject
        {
            // Each read builds a new entity, so edits to the returned object do not flow back into
            // this instance.
            get
            {
                // Origin is dereferenced without a check, so it must be set before reading, and
                // both enums are stored as their int codes.
                var dataObject = new AccountTerminationRequestData
                {
                    Id = Id,
                    CustomerId = CustomerId,
                    ResellerId = ResellerId,
                    TerminationDate = TerminationDate,
                    TerminationOption = (int)TerminationOption,
                    Origin = this.Origin.DataObject,
                    Reason = this.Reason,
                    Status = (int)Status,
                    CustomAttributes = new System.Collections.Generic.List<AccountStatusChangeRequestCustomAttributeData>(),
                    CreatedByAccountId = CreatedByAccountId,
                    CreatedTime = CreatedTime,
                    LastChangeTime = LastChangeTime,
                    ReactivationPeriod = ReactivationPeriod
                };

                if (this.CustomAttributes != null)
                {
                    foreach (var sourceAttribute in this.CustomAttributes)
                    {
                        var customAttribute = sourceAttribute.DataObject;
                        // The Request back-reference is pointed at the new parent, so each child
                        // attribute and the parent entity refer to each other.
                        customAttribute.Request = dataObject;

                        dataObject.CustomAttributes.Add(customAttribute);
                    }
                }

                return dataObject;
            }

            set
            {
                // A null value is ignored and leaves every current value unchanged.
                if (value == null)
                {
                    return;
                }

                // The base setter copies the shared request fields first, so only the three
                // termination-specific fields are read here.
                base.DataObject = value;

                TerminationDate = value.TerminationDate;
                // The stored int is cast back without a range check, so an unknown code becomes an
                // unnamed TerminationOption value.
                TerminationOption = (TerminationOption)value.TerminationOption;
                ReactivationPeriod = value.ReactivationPeriod;
            }
        }

        /// <summary>
        /// Updates the data object.
        /// </summary>
        /// <param name="dataObject">An object to be updated.</param>
        public new void UpdateDataObject(AccountTerminationRequestData dataObject)
        {
            // Base fields are written first, then the termination-specific ones, all onto the
            // caller's existing entity.
            base.UpdateDataObject(dataObject);

            dataObject.TerminationDate = TerminationDate;
            dataObject.TerminationOption = (int)TerminationOption;
            dataObject.ReactivationPeriod = ReactivationPeriod;
        }

    }
}
