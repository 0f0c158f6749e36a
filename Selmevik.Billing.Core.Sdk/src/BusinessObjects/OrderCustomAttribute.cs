/*
 * Holds one numbered name/value attribute of an order and converts it to and from
 * OrderCustomAttributeData.
 */
using System;
using System.Runtime.Serialization;
using Selmevik.Billing.Core.DataLayer.Entities;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    [DataContract]
    public class OrderCustomAttribute : IBusinessObject<OrderCustomAttributeData>
    {
        #region Constructor

        /// <summary>
        /// A new attribute starts at item number 0 with an empty, not null, name and value.
        /// </summary>
        public OrderCustomAttribute() : this(0, string.Empty, string.Empty)
        {
        }
        public OrderCustomAttribute(int itemNo, string name, string value)
        {
            ItemNo = itemNo;
            Name = name;
            Value = value;
        }
        #endregion

        #region Properties

        /// <summary>
        /// The setter is private, so Id changes only when an entity is assigned to DataObject.
        /// </summary>
        [DataMember]
        public Guid Id { get; private set; }

        [DataMember]
        public int ItemNo { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Value { get; set; }

		public OrderCustomAttributeData DataObject
		{
			get
			{
				// Id is not copied here, so the new entity does not carry this object's Id.
				OrderCustomAttributeData tempDataObject = new OrderCustomAttributeData();
				tempDataObject.ItemNo = this.ItemNo;
				tempDataObject.Name = this.Name;
				tempDataObject.Value = this.Value;
				return tempDataObject;
			}
			set
			{
				if (value == null)
					return;
				
				this.Id = value.Id;
				this.ItemNo = value.ItemNo;
				this.Name = value.Name;
				this.Value = value.Value;
			}
		}
		#endregion

		public void UpdateDataObject(OrderCustomAttributeData dataObject)
		{
			// Id on the target is left untouched, so an existing entity keeps its own identity
			// while its other three fields are overwritten.
			dataObject.ItemNo = this.ItemNo;
			dataObject.Name = this.Name;
			dataObject.Value = this.Value;
		}
	}
}
