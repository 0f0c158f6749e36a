namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    using System;
    using System.Runtime.Serialization;
    using Selmevik.Billing.Core.DataLayer.Entities;

    /// <summary>
    /// Order line custom attribute.
    /// </summary>
    [DataContract]
    public class OrderLineCustomAttribute : IBusinessObject<OrderLineCustomAttributeData>
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public OrderLineCustomAttribute()
            : this(0, string.Empty, string.Empty) { }

        /// <summary>
        /// Constructor with initialization of all properties.
        /// </summary>
        /// <param name="itemNo">Custom attribute line number.</param>
        /// <param name="name">Custom attribute name.</param>
        /// <param name="value">Custom attribute value.</param>
        public OrderLineCustomAttribute(int itemNo, string name, string value)
        {
            ItemNo = itemNo;
            Name = name;
            Value = value;
        }

        /// <summary>
        /// Gets the order custom attribute Id.
        /// </summary>
        [DataMember]
        public Guid Id { get; private set; }

        /// <summary>
        /// Gets or sets the order line number.
        /// </summary>
        [DataMember]
        public int ItemNo { get; set; }

        /// <summary>
        /// Gets or sets the order custom attribute name.
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the order custom attribute value.
        /// </summary>
        [DataMember]
        public string Value { get; set; }

        /// <summary>
        /// Gets or sets the data object.
        /// </summary>
        public OrderLineCustomAttributeData DataObject
        {
            get
            {
                // Id is not copied, so an object built here is treated as new; Id only has a
                // private setter and is filled only by the DataObject setter.
                return new OrderLineCustomAttributeData { 
					ItemNo = ItemNo,
					Name = Name,
					Value = Value
                };
            }

            set
            {
                // A null value leaves the current properties unchanged.
                if (value == null)
                {
                    return;
                }

                Id = value.Id;
                ItemNo = value.ItemNo;
                Name = value.Name;
                Value = value.Value;
            }
        }

        /// <summary>
        /// Updates the data object.
        /// </summary>
        /// <param name="dataObject">Data object to be updated.</param>
        public void UpdateDataObject(OrderLineCustomAttributeData dataObject)
        {
            dataObject.ItemNo = ItemNo;
            dataObject.Name = Name;
            dataObject.Value = Value;
        }
    }
}
