/*
 * Wraps a campaign code's usage limits and validity window as a serializable business object and
 * converts it to and from the CampaignCodeData entity. The DataObject getter produces a fresh
 * entity, the setter loads this object from one, and UpdateDataObject writes into an entity that
 * already exists, such as one loaded by a session.
 */
namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    using System;
    using System.Runtime.Serialization;
    using Selmevik.Billing.Core.DataLayer.Entities;

    [DataContract]
    public class CampaignCode : IBusinessObject<CampaignCodeData>
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public int CanBeUsedTimes { get; set; }

        [DataMember]
        public int UsedTimes { get; set; }

        [DataMember]
        public DateTime ValidFrom { get; set; }

        [DataMember]
        public DateTime ValidThru { get; set; }

        [DataMember]
        public Campaign Campaign { get; set; }

        /// <summary>
        /// Each read builds a new CampaignCodeData from CanBeUsedTimes, UsedTimes, Code, ValidFrom
        /// and ValidThru, so changes made to the returned entity do not flow back into this object.
        /// </summary>
        public CampaignCodeData DataObject
        {
            get
            {
                var campaignCodeData = new CampaignCodeData
                                           {
                                               CanBeUsedTimes =
                                                   this.CanBeUsedTimes,
                                               UsedTimes = this.UsedTimes,
                                               Code = this.Code,
                                               ValidFrom = this.ValidFrom,
                                               ValidThru = this.ValidThru
                                           };


                return campaignCodeData;
            }

            set
            {
                // A null entity is ignored and leaves every current value, Campaign included, as
                // it was.
                if (value == null)
                {
                    return;
                }

                this.Id = value.Id;
                this.CanBeUsedTimes = value.CanBeUsedTimes;
                this.UsedTimes = value.UsedTimes;
                this.Code = value.Code;
                this.ValidFrom = value.ValidFrom;
                this.ValidThru = value.ValidThru;

            }
        }

        /// <summary>
        /// Overwrites the same five fields on the given entity and leaves its Id untouched, so an
        /// entity tracked by a session keeps its identity.
        /// </summary>
        public void UpdateDataObject(CampaignCodeData dataObject)
        {
            dataObject.CanBeUsedTimes = this.CanBeUsedTimes;
            dataObject.UsedTimes = this.UsedTimes;
            dataObject.Code = this.Code;
            dataObject.ValidFrom = this.ValidFrom;
            dataObject.ValidThru = this.ValidThru;
        }
    }
}
