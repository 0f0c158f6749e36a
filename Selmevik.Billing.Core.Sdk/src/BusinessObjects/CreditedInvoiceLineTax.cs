/*
 * Maps a credited invoice line's tax between this serializable object and its
 * CreditedInvoiceLineTaxData entity. Reading DataObject builds a new entity with the name, percent
 * and amount-only flag but no Id. Assigning DataObject copies all four values back, including Id,
 * and ignores null. UpdateDataObject writes the same three fields onto an existing entity.
 */
using System;
using Selmevik.Billing.Core.DataLayer.Entities;
using System.Runtime.Serialization;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    [DataContract]
    public class CreditedInvoiceLineTax : IBusinessObject<CreditedInvoiceLineTaxData>
    {
        [DataMember]
        public Guid Id { get; private set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public decimal Percent { get; set; }

        /// <summary>
        /// Stored in the entity's ApplyToInvoiceAmountOnly, whose name differs from this
        /// property's.
        /// </summary>
        [DataMember]
        public bool ApplyToAmountOnly { get; set; }
        #region IBusinessObject<CreditedInvoiceLineTaxData> Members

        public CreditedInvoiceLineTaxData DataObject
        {
            get
            {
                var o = new CreditedInvoiceLineTaxData();
                o.ApplyToInvoiceAmountOnly = ApplyToAmountOnly;
                o.Name = Name;
                o.Percent = Percent;

                return o;
            }
            set
            {
                if (value == null)
                    return;

                // Id has a private setter, so loading from an entity is the only way this class
                // sets it.
                Id = value.Id;
                Name = value.Name;
                Percent = value.Percent;
                ApplyToAmountOnly = value.ApplyToInvoiceAmountOnly;
            }
        }

        public void UpdateDataObject(CreditedInvoiceLineTaxData dataObject)
        {
            if (dataObject == null)
                return;

            dataObject.ApplyToInvoiceAmountOnly = ApplyToAmountOnly;
            dataObject.Name = Name;
            dataObject.Percent = Percent;
        }

        #endregion
    }
}
