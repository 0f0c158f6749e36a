/*
 * Copies a currency's fields between its serializable business object and its data-layer entity.
 * The DataObject getter builds a new entity, the setter fills this object from one, and
 * UpdateDataObject writes into an existing entity.
 */
using System;
using Selmevik.Billing.Core.DataLayer.Entities;
using System.Runtime.Serialization;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    [DataContract]
    public class Currency : IBusinessObject<CurrencyData>
    {
        [DataMember]
        public Guid Id { get; private set; }
        [DataMember]
        public string Code { get; set; }
        [DataMember]
        public String Symbol { get; set; }
        [DataMember]
        public String Name { get; set; }
        [DataMember]
        public Boolean PlaceSymbolBefore { get; set; }
        [DataMember]
        public Boolean IsActive { get; set; }

        public CurrencyData DataObject
        {
            get
            {
                return new CurrencyData
                {
                    Id = this.Id,
                    Code = this.Code,
                    Symbol = this.Symbol,
                    PlaceSymbolBefore = this.PlaceSymbolBefore,
                    Name = this.Name,
                    IsActive = this.IsActive
                };
            }
            set
            {
                // A null entity leaves the current values as they are.
                if (value == null)
                    return;

                this.Id = value.Id;
                this.Code = value.Code;
                this.Symbol = value.Symbol;
                this.PlaceSymbolBefore = value.PlaceSymbolBefore;
                this.Name = value.Name;
                this.IsActive = value.IsActive;
            }
        }

        public void UpdateDataObject(CurrencyData dataObject)
        {
            // A null target is ignored without error. Otherwise the Id is copied as well, which
            // overwrites the entity's key with this object's Id.
            if (dataObject == null)
                return;

            dataObject.Id = this.Id;
            dataObject.Code = this.Code;
            dataObject.Symbol = this.Symbol;
            dataObject.PlaceSymbolBefore = this.PlaceSymbolBefore;
            dataObject.Name = this.Name;
            dataObject.IsActive = this.IsActive;
        }
    }
}
