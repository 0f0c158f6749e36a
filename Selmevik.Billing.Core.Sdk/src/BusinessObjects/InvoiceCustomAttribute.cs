/*
 * Holds a name/value custom attribute of an invoice, ordered by ItemNo, and maps it to the
 * data-layer InvoiceCustomAttributeData entity. The DataObject getter builds a new entity without
 * Id, the setter copies a loaded entity including its Id, and UpdateDataObject writes the three
 * editable fields onto an existing entity.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Principal;

using Selmevik.Billing.Core.DataLayer;
using Selmevik.Billing.Core.DataLayer.Entities;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    [DataContract]
    public class InvoiceCustomAttribute : IBusinessObject<Selmevik.Billing.Core.DataLayer.Entities.InvoiceCustomAttributeData>
    {
        /// <summary>
        /// Defaults to ItemNo 0 with empty Name and Value rather than nulls.
        /// </summary>
        public InvoiceCustomAttribute()
            : this(0, string.Empty, string.Empty)
        {
        }

        public InvoiceCustomAttribute(int itemNo, string name, string value)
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

        #region IBusinessObject<InvoiceCustomAttributeData> Members
        
        public Selmevik.Billing.Core.DataLayer.Entities.InvoiceCustomAttributeData DataObject 
		{ 
			get
			{
				// Creates a new entity on each call; Id is not copied onto it.
				Selmevik.Billing.Core.DataLayer.Entities.InvoiceCustomAttributeData invoicecustomattribute = new Selmevik.Billing.Core.DataLayer.Entities.InvoiceCustomAttributeData();
				invoicecustomattribute.ItemNo = this.ItemNo;
				invoicecustomattribute.Name = this.Name;
				invoicecustomattribute.Value = this.Value;
				return invoicecustomattribute;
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
        public void UpdateDataObject(Selmevik.Billing.Core.DataLayer.Entities.InvoiceCustomAttributeData dataObject)
        {
			dataObject.ItemNo = this.ItemNo;
			dataObject.Name = this.Name;
			dataObject.Value = this.Value;
        }

		#endregion
    }
}
