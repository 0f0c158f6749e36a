/*
 * Carries a termination origin's name and its reactivation and overwrite flags, converting them to
 * and from TerminationOriginData in both directions.
 */
namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    using System;
    using System.Runtime.Serialization;
    using Selmevik.Billing.Core.DataLayer.Entities;

    [DataContract]
    public class TerminationOrigin : IBusinessObject<TerminationOriginData>
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public bool CanBeReactivated { get; set; }

        /// <summary>
        /// With no DataMember attribute this flag is left out of data-contract serialization and
        /// arrives as false on the receiving side.
        /// </summary>
        public bool CanOverwriteExistingRequest { get; set; }

        /// <summary>
        /// Each read returns a new entity holding all four values; assigning null leaves this
        /// object unchanged.
        /// </summary>
        public TerminationOriginData DataObject
        {
            get
            {
                return new TerminationOriginData
                {
                    Id = this.Id,
                    Name = this.Name,
                    CanBeReactivated = this.CanBeReactivated,
                    CanOverwriteExistingRequest = this.CanOverwriteExistingRequest
                };
            }
            set
            {
                if (value == null)
                {
                    return;
                }

                this.Id = value.Id;
                this.Name = value.Name;
                this.CanBeReactivated = value.CanBeReactivated;
                this.CanOverwriteExistingRequest = value.CanOverwriteExistingRequest;
            }
        }

        /// <summary>
        /// Copies all four values, Id included, into an existing entity; a null entity is skipped
        /// without error.
        /// </summary>
        public void UpdateDataObject(TerminationOriginData dataObject)
        {
            if (dataObject == null)
            {
                return;
            }

            dataObject.Id = this.Id;
            dataObject.Name = this.Name;
            dataObject.CanBeReactivated = this.CanBeReactivated;
            dataObject.CanOverwriteExistingRequest = this.CanOverwriteExistingRequest;
        }
    }
}
