/*
 * Holds one numbered name/value attribute of a credited invoice and converts it to and from
 * CreditedInvoiceCustomAttributeData. The DataObject getter builds a new data object, the setter
 * loads this object from one, and UpdateDataObject writes the values into an existing one.
 */
namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    using System;
    using System.Runtime.Serialization;
    using Selmevik.Billing.Core.DataLayer.Entities;

    #region Data contracts

    [DataContract]
    public class CreditedInvoiceCustomAttribute : IBusinessObject<CreditedInvoiceCustomAttributeData>
    {
        #region Constructors

        /// <summary>
        /// The defaults are ItemNo 0 and empty strings, so Name and Value start out non-null.
        /// </summary>
        public CreditedInvoiceCustomAttribute()
            : this(default(int), string.Empty, string.Empty)
        {
        }

        public CreditedInvoiceCustomAttribute(int itemNo, string name, string value)
        {
            this.ItemNo = itemNo;
            this.Name = name;
            this.Value = value;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The setter is private, so only the DataObject setter fills it; objects built with a
        /// constructor keep Guid.Empty.
        /// </summary>
        [DataMember]
        public Guid Id { get; private set; }

        [DataMember]
        public int ItemNo { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Value { get; set; }

        #endregion

        #region IBusinessObject<CreditedInvoiceCustomAttributeData>

        /// <summary>
        /// Gets or sets the DataObject.
        /// </summary>
        /// <value>The DataObject.</value>
        public CreditedInvoiceCustomAttributeData DataObject
        {
            get
            {
                return new CreditedInvoiceCustomAttributeData
                {
                    ItemNo = this.ItemNo,
                    Name = this.Name,
                    Value = this.Value
                };
            }
            set
            {
                // A null value leaves every property unchanged instead of throwing.
                if (value == null)
                    return;

                this.Id = value.Id;
                this.ItemNo = value.ItemNo;
                this.Name = value.Name;
                this.Value = value.Value;
            }
        }

        /// <summary>
        /// dataObject must not be null, and its Id is left as it is.
        /// </summary>
        public void UpdateDataObject(CreditedInvoiceCustomAttributeData dataObject)
        {
            dataObject.ItemNo = this.ItemNo;
            dataObject.Name = this.Name;
            dataObject.Value = this.Value;
        }

        #endregion
    }

    #endregion
}
