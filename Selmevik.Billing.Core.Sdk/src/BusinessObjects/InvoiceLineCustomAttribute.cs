using System;
using System.Runtime.Serialization;
using Selmevik.Billing.Core.DataLayer.Entities;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    /// <summary>
    /// Custom attribute of an invoice line.
    /// </summary>
    [DataContract]
    public class InvoiceLineCustomAttribute : IBusinessObject<InvoiceLineCustomAttributeData>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InvoiceLineCustomAttribute"/> class.
        /// </summary>
        public InvoiceLineCustomAttribute() : this(0, string.Empty, string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InvoiceLineCustomAttribute"/> class.
        /// </summary>
        /// <param name="itemNo">
        /// The item no.
        /// </param>
        /// <param name="name">
        /// The name.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        public InvoiceLineCustomAttribute(int itemNo, string name, string value)
        {
            // The parameterless constructor passes 0 and empty strings, so a new attribute never
            // starts with a null name or value.
            this.ItemNo = itemNo;
            this.Name = name;
            this.Value = value;
        }

        /// <summary>
        /// Gets or sets the unique object id.
        /// </summary>
        [DataMember]
        public Guid Id { get; protected set; }

        /// <summary>
        /// Gets or sets the item no.
        /// </summary>
        [DataMember]
        public int ItemNo { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        [DataMember]
        public string Value { get; set; }

        /// <summary>
        /// Gets or sets DataObject.
        /// </summary>
        public InvoiceLineCustomAttributeData DataObject
        {
            get
            {
                // Id is not copied, so this yields a new record; an existing one is changed
                // through UpdateDataObject.
                return new InvoiceLineCustomAttributeData { ItemNo = this.ItemNo, Name = this.Name, Value = this.Value };
            }

            set
            {
                if (value == null)
                {
                    return;
                }

                // Id has a protected setter, so loading from a record is the only way outside code
                // gets an Id onto this object.
                this.Id = value.Id;
                this.ItemNo = value.ItemNo;
                this.Name = value.Name;
                this.Value = value.Value;
            }
        }

        /// <summary>
        /// This method fills datalayer object with sdk object data.
        /// </summary>
        /// <param name="dataObject">Datalayer object to update.</param>
        public void UpdateDataObject(InvoiceLineCustomAttributeData dataObject)
        {
            // This has no null guard, unlike the setter, so a null argument throws.
            dataObject.ItemNo = this.ItemNo;
            dataObject.Name = this.Name;
            dataObject.Value = this.Value;
        }
    }
}
