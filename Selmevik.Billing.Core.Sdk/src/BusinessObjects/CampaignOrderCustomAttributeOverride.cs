/*
 * Converts a campaign's override of an order custom attribute, a name and value pair, to and from
 * its CampaignOrderCustomAttributeOverrideData form. The getter and UpdateDataObject carry only
 * Name and Value, while the setter also takes the Id; neither direction reads or writes Campaign.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using Selmevik.Billing.Core.DataLayer;
using Selmevik.Billing.Core.DataLayer.Entities;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    [DataContract]
    public class CampaignOrderCustomAttributeOverride : IBusinessObject<CampaignOrderCustomAttributeOverrideData>
    {
        public Guid Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Value { get; set; }
 
        [DataMember]
        public Campaign Campaign { get; set; }

        #region IBusinessObject Members

        public CampaignOrderCustomAttributeOverrideData DataObject
        {
            get
            {
                // A new data object is built on each read, so changes made to it do not reach this
                // instance unless it is assigned back through the setter.
                var customAttribute = new CampaignOrderCustomAttributeOverrideData
                                          {
                                              Name = this.Name,
                                              Value = this.Value              
                                          };

                return customAttribute;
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

                this.Id = value.Id;
                this.Name = value.Name;
                this.Value = value.Value;
            }
        }

        /// <summary>
        /// Copies Name and Value onto an existing data object in place and leaves its Id as it was,
        /// unlike the setter, which overwrites Id.
        /// </summary>
        public void UpdateDataObject(CampaignOrderCustomAttributeOverrideData dataObject)
        {
            dataObject.Name = this.Name;
            dataObject.Value = this.Value;       
        }

        #endregion
    }
}
