namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    using System.Runtime.Serialization;
    using System;
    using DataLayer = Selmevik.Billing.Core.DataLayer.Entities;
    
    /// <summary>
    /// Represents InvoiceLineTaxData in Business layer.
    /// </summary>
    [DataContract]
    public class InvoiceLineTax : IBusinessObject<DataLayer.InvoiceLineTaxData>
    {
        /// <summary>
        /// Gets the id for this data object. Can not be set here!
        /// </summary>
        /// <value>The id.</value>
        [DataMember]
        public Guid Id { get; private set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the percent.
        /// </summary>
        /// <value>The percent.</value>
        [DataMember]
        public decimal Percent { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [apply to amount only].
        /// </summary>
        /// <value><c>true</c> if [apply to amount only]; otherwise, <c>false</c>.</value>
        [DataMember]
        public bool ApplyToAmountOnly { get; set; }

        #region Implementation of IBusinessObject<InvoiceLineTaxData>

        /// <summary>
        /// Gets or sets the data object that corresponds to this business object.
        /// </summary>
        /// <value>The data object.</value>
        public DataLayer.InvoiceLineTaxData DataObject
        {
            // Each read of the getter builds a new, unsaved data object. Id is not copied, so it
            // cannot be used to identify an existing row.
            get
            {
                var data = new DataLayer.InvoiceLineTaxData
                    {
                        ApplyToInvoiceAmountOnly = ApplyToAmountOnly,
                        Name = Name,
                        Percent = Percent
                    };

                return data;
            }
            set
            {
                // A null assignment is ignored and leaves the current values in place.
                if (value == null)
                {
                    return;
                }

                // Id has a private setter, so this setter is the only place it is filled from
                // stored data.
                this.Id = value.Id;
                this.Name = value.Name;
                this.Percent = value.Percent;
                // The data property is ApplyToInvoiceAmountOnly and the business property is
                // ApplyToAmountOnly; the values map one to one.
                this.ApplyToAmountOnly = value.ApplyToInvoiceAmountOnly;
            }
        }

        /// <summary>
        /// Updates the given data object from the current business object.
        /// </summary>
        /// <param name="dataObject">The data object.</param>
        public void UpdateDataObject(DataLayer.InvoiceLineTaxData dataObject)
        {
            // A null target is ignored. Id is never written, so the row keeps its identity.
            if (dataObject == null)
            {
                return;
            }

            dataObject.ApplyToInvoiceAmountOnly = this.ApplyToAmountOnly;
            dataObject.Name = this.Name;
            dataObject.Percent = this.Percent;
        }
        #endregion
    }
}
