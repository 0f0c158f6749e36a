namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    #region Reference IMPORTS

    using System;
    using System.Linq;
    using System.Runtime.Serialization;

    using Selmevik.Billing.Core.DataLayer.Entities;

    #endregion

    /// <summary>
    /// This business object contains implementation of the <see cref="CampaignOrderItemCustomAttributeOverride" /> service class and all other 
    /// business functionality related to it.
    /// </summary>
    [DataContract]
    public class CampaignOrderItemCustomAttributeOverride : IBusinessObject<CampaignOrderItemCustomAttributeOverrideData>
    {
        #region Service Properties

        /// <summary>
        /// Id has no DataMember attribute, so it is not sent over the data contract and arrives as
        /// Guid.Empty on the other side.
        /// </summary>
        public Guid Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Value { get; set; }

        [DataMember]
        public string ItemNumber { get; set; }

        [DataMember]
        public Campaign Campaign { get; set; }
        #endregion

        #region double-way Entity Generators

        /// <summary>
        /// Generate a new data object (for database peristance of only type <see cref="CampaignOrderItemCustomAttributeOverrideData" />) from this local business object.
        /// </summary>
        public CampaignOrderItemCustomAttributeOverrideData DataObject
        {
            get
            {
                // Id and Campaign are not copied into the new record; only Name, Value and
                // ItemNumber are.
                CampaignOrderItemCustomAttributeOverrideData c = new CampaignOrderItemCustomAttributeOverrideData { Name = this.Name, Value = this.Value, ItemNumber = this.ItemNumber };

                return c;
            }
            set
            {
                // A null record leaves every property as it was.
                if (value == null)
                {
                    return;
                }
                
                this.Id = value.Id;
                this.Name = value.Name;
                this.Value = value.Value;
                this.ItemNumber = value.ItemNumber;
            }
        }

        /// <summary>
        /// Update an existing data object (mapped to a database entity) with local attribute values.
        /// </summary>
        /// <param name="dataObject">Data object (mapped to a database entity) to update</param>
        public void UpdateDataObject(CampaignOrderItemCustomAttributeOverrideData dataObject)
        {
            // Throws on a null record; Id and Campaign on the record are left unchanged.
            dataObject.Name = this.Name;
            dataObject.Value = this.Value;
            dataObject.ItemNumber = this.ItemNumber;
        }

        #endregion
    }
}
