/*
 * Holds a name/value custom attribute of a credited invoice line, ordered by ItemNo, and maps it
 * to the data-layer CreditedInvoiceLineCustomAttributeData. The DataObject getter builds a
 * detached entity without Id or parent, the setter copies a loaded entity including its Id, and
 * UpdateDataObject writes the three editable fields onto an existing entity.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Principal;

using Selmevik.Billing.Core.DataLayer;
using Selmevik.Billing.Core.DataLayer.Entities;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    [DataContract]
    public class CreditedInvoiceLineCustomAttribute : IBusinessObject<Selmevik.Billing.Core.DataLayer.Entities.CreditedInvoiceLineCustomAttributeData>
    {
        /// <summary>
        /// Defaults to ItemNo 0 with empty Name and Value rather than nulls.
        /// </summary>
        public CreditedInvoiceLineCustomAttribute()
            : this(0, string.Empty, string.Empty)
        {
        }

        public CreditedInvoiceLineCustomAttribute(int itemNo, string name, string value)
        {
            this.ItemNo = itemNo;
            this.Name = name;
            this.Value = value;
        }

        #region Properties
        /// <summary>
        /// The unique db id of this object.
        /// </summary>
        [DataMember]
        public Guid Id { get; private set; }
        
        /// <summary>
        /// ItemNo
        /// </summary>
        [DataMember]
        public int ItemNo { get; set; }
        
        /// <summary>
        /// Name
        /// </summary>
        [DataMember]
        public string Name { get; set; }
        
        /// <summary>
        /// Value
        /// </summary>
        [DataMember]
        public string Value { get; set; }
        #endregion  

        #region IBusinessObject<CreditedInvoiceLineCustomAttributeData> Members
        
        public Selmevik.Billing.Core.DataLayer.Entities.CreditedInvoiceLineCustomAttributeData DataObject 
		{ 
			get
			{
				// Creates a new entity on each call; Id is not copied and no parent line is set.
				Selmevik.Billing.Core.DataLayer.Entities.CreditedInvoiceLineCustomAttributeData creditedInvoiceLineCustomAttribute = new Selmevik.Billing.Core.DataLayer.Entities.CreditedInvoiceLineCustomAttributeData();
				creditedInvoiceLineCustomAttribute.ItemNo = this.ItemNo;
				creditedInvoiceLineCustomAttribute.Name = this.Name;
				creditedInvoiceLineCustomAttribute.Value = this.Value;
				return creditedInvoiceLineCustomAttribute;
			} 
			set 
			{
				// A null entity is ignored and leaves this object unchanged.
				if (value == null)
					return;
                    // Id has a private setter, so loading from an entity is the only way it gets a
                    // value.
                    this.Id = value.Id;
				this.ItemNo = value.ItemNo;
				this.Name = value.Name;
				this.Value = value.Value;
			} 
		}

        /// <summary>
        /// No null check, so a null dataObject throws NullReferenceException; the entity's Id is
        /// left unchanged.
        /// </summary>
        public void UpdateDataObject(Selmevik.Billing.Core.DataLayer.Entities.CreditedInvoiceLineCustomAttributeData dataObject)
        {
			dataObject.ItemNo = this.ItemNo;
			dataObject.Name = this.Name;
			dataObject.Value = this.Value;
        }

		#endregion
    }
}
