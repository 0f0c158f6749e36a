/*
 * Business object for a campaign discount condition and its named parameters, converted to and
 * from the persisted CampaignDiscountConditionData. DataObject either builds a fresh data graph or
 * loads one, and on both sides it links each parameter back to its owning condition.
 * UpdateDataObject copies this object's state onto an existing entity and rebuilds that entity's
 * parameter list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Selmevik.Billing.Core.DataLayer.Entities;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    [DataContractAttribute]
    public class CampaignDiscountCondition : IBusinessObject<CampaignDiscountConditionData>
    {
        /// <summary>
        /// Starts with an empty parameter list so callers can add items without a null check.
        /// </summary>
        public CampaignDiscountCondition()
        {
            CampaignDiscountConditionParams = new List<CampaignDiscountConditionParam>();
        }

        [DataMember]
        public System.Guid Id { get; set; }

        [DataMember]
        public CampaignDiscount CampaignDiscount { get; set; }

        [DataMember]
        public string CampaignConditionHandler { get; set; }

        [DataMember]
        public List<CampaignDiscountConditionParam> CampaignDiscountConditionParams { get; set; }
                

        public CampaignDiscountConditionData DataObject
        {
            get
            {
                // The built data object carries no Id and no CampaignDiscount; only the handler
                // name and the parameters are copied.
                CampaignDiscountConditionData result = new CampaignDiscountConditionData()
                {
                    CampaignConditionHandler = CampaignConditionHandler,
                    CampaignDiscountConditionParams = new List<CampaignDiscountConditionParamData>()
                };

                if (CampaignDiscountConditionParams != null && CampaignDiscountConditionParams.Count > 0)
                    foreach (CampaignDiscountConditionParam item in CampaignDiscountConditionParams)
                    {
                        CampaignDiscountConditionParamData newDataObject = item.DataObject;
                        // Each parameter's data is pointed at the new condition data so the
                        // child-to-parent reference matches the collection holding it.
                        newDataObject.CampaignDiscountCondition = result;
                        result.CampaignDiscountConditionParams.Add(newDataObject);
                    }

                return  result;
                
            }
            set
            {
                // A null value leaves the object unchanged.
                if (value == null)
                    return;

                this.Id = value.Id;
                this.CampaignConditionHandler = value.CampaignConditionHandler;
                // Replaces rather than merges the parameter list, so parameters loaded earlier are
                // dropped; CampaignDiscount is left as it was.
                this.CampaignDiscountConditionParams = new List<CampaignDiscountConditionParam>();

                if (value.CampaignDiscountConditionParams != null)
                    foreach (CampaignDiscountConditionParamData item in value.CampaignDiscountConditionParams)
                        this.CampaignDiscountConditionParams.Add(new CampaignDiscountConditionParam() { DataObject=item, CampaignDiscountCondition = this });
            }
        }

        public void UpdateDataObject(CampaignDiscountConditionData dataObject)
        {
            //
            // The relationship is private on the entity, but setting this property will create
            // the entire chain.
            //
            if (dataObject.CampaignDiscount == null)
                dataObject.CampaignDiscount = this.CampaignDiscount.DataObject;
            // CampaignDiscount must be non-null when the entity has no parent yet, or the line above throws.
            dataObject.CampaignConditionHandler = this.CampaignConditionHandler;
            
            // Existing child entities are removed from the list and replaced by freshly built
            // ones, whose Id is not copied.
            if (dataObject.CampaignDiscountConditionParams == null)
                dataObject.CampaignDiscountConditionParams = new List<CampaignDiscountConditionParamData>();
            else            
                dataObject.CampaignDiscountConditionParams.Clear();

            
            if (this.CampaignDiscountConditionParams != null && this.CampaignDiscountConditionParams.Count > 0)
                foreach (CampaignDiscountConditionParam item in this.CampaignDiscountConditionParams)
                {
                    CampaignDiscountConditionParamData newDataObject = item.DataObject;
                    // Setting the back-reference to the entity being updated keeps each new child
                    // attached to it.
                    newDataObject.CampaignDiscountCondition = dataObject;
                    dataObject.CampaignDiscountConditionParams.Add(newDataObject);
                }
        }
    }
}
