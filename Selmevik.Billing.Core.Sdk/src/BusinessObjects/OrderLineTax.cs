/*
 * Maps an order line's tax between this serializable object and OrderLineTaxData. The DataObject
 * getter returns a new entity carrying the name, percent and amount-only flag but not Id. The
 * setter loads all four values, including Id, and does nothing on null. UpdateDataObject copies
 * the three editable fields onto an existing entity and leaves its Id unchanged.
 */
using System;
using Selmevik.Billing.Core.DataLayer.Entities;
using System.Runtime.Serialization;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    [DataContract]
    public class OrderLineTax : IBusinessObject<OrderLineTaxData>
    {
        [DataMember]
        public Guid Id { get; private set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public decimal Percent { get; set; }

        [DataMember]
        public bool ApplyToAmountOnly { get; set; }
        #region IBusinessObject<OrderLineTaxData> Members

        public OrderLineTaxData DataObject
        {
            get
            {
                var o = new OrderLineTaxData();
                o.ApplyToAmountOnly = ApplyToAmountOnly;
                o.Name = Name;
                o.Percent = Percent;

                return o;
            }
            set
            {
                if (value == null)
                    return;

                // The only place Id is assigned, since its setter is private.
                Id = value.Id;
                Name = value.Name;
                Percent = value.Percent;
                ApplyToAmountOnly = value.ApplyToAmountOnly;
            }
        }

        public void UpdateDataObject(OrderLineTaxData dataObject)
        {
            if (dataObject == null)
                return;

            dataObject.ApplyToAmountOnly = ApplyToAmountOnly;
            dataObject.Name = Name;
            dataObject.Percent = Percent;
        }

        #endregion
    }
}
