/*
 * Business object for one name/value parameter of a campaign discount condition, mapped to and
 * from CampaignDiscountConditionParamData.
 */
using System;
using System.Runtime.Serialization;
using Selmevik.Billing.Core.DataLayer.Entities;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    [DataContract()]
    public class CampaignDiscountConditionParam : IBusinessObject<CampaignDiscountConditionParamData>
    {
        [DataMember]
        public System.Guid Id { get; set; }
        
        [DataMember]
        public CampaignDiscountCondition CampaignDiscountCondition { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Value { get; set; }

        public CampaignDiscountConditionParamData DataObject
        {
            get
            {
                // Only Name and Value are copied; the Id and the parent reference are left for the
                // owning condition to set.
                CampaignDiscountConditionParamData result = new CampaignDiscountConditionParamData()
                {
                    Name = this.Name,
                    Value = this.Value                    
                };

                return result;
            }
            set
            {
                // A null value leaves the object unchanged.
                if (value == null)
                    return;

                this.Id = value.Id;
                this.Name = value.Name;
                this.Value = value.Value;
            }
        }

        /// <summary>
        /// Overwrites Name and Value on an existing entity; dataObject must be non-null, since it
        /// is not checked.
        /// </summary>
        public void UpdateDataObject(CampaignDiscountConditionParamData dataObject)
        {
            dataObject.Name = this.Name;
            dataObject.Value = this.Value;
        }
    }
}
