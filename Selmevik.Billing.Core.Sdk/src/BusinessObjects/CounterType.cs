using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Selmevik.Billing.Core.DataLayer.Entities;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    /// <summary>
    /// Counter represents a purchasable service.
    /// </summary>
    [DataContract(IsReference = true)]
    public class CounterType : IBusinessObject<CounterTypeData>
    {
        /// <summary>
        /// Gets or sets the unique object id.
        /// </summary>
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>
        /// Gets or sets the unique counter type's id.
        /// </summary>
        [DataMember]
        public string CounterId { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="CounterType"/> <see cref="Item"/> associated with this <see cref="CounterType"/>.
        /// </summary>
        [DataMember]
        public Item Item { get; set; }

        /// <summary>
        /// Gets or sets the displayable name of the counter.
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the item's description.
        /// </summary>
        [DataMember]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the unit value used for price calculation.
        /// </summary>
        [DataMember]
        public decimal UnitValue { get; set; }

        /// <summary>
        /// Gets or sets the unit name used for price calculation.
        /// </summary>
        [DataMember]
        public string UnitName { get; set; }
        
        /// <summary>
        /// Gets or sets the multilanguage names.
        /// </summary>
        [DataMember]
        public Dictionary<Guid, string> MultilanguageNames { get; set; }

        /// <summary>
        /// Gets or sets the multilanguage description.
        /// </summary>
        [DataMember]
        public Dictionary<Guid, string> MultilanguageDescriptions { get; set; }

        /// <summary>
        /// Gets or sets the multilanguage unit names.
        /// </summary>
        [DataMember]
        public Dictionary<Guid, string> MultilanguageUnitNames { get; set; }
        
        /// <summary>
        /// Gets or sets the <see cref="CounterType"/> <see cref="CounterRange"/>s.
        /// </summary>
        [DataMember]
        public IList<CounterRange> Ranges { get; set; }

        /// <summary>
        /// Gets or sets the associated data object.
        /// </summary>
        public CounterTypeData DataObject 
        {
            get 
            {
                // Only CounterId, UnitValue and Ranges reach the record; Name, Description,
                // UnitName, Item and the multilanguage maps are not written by this getter.
                var dataObject = new CounterTypeData
                {
                    CounterId = this.CounterId,
                    UnitValue = this.UnitValue,
                    Ranges = new List<CounterRangeData>()
                };
                if (this.Ranges != null)
                {
                    foreach (var range in this.Ranges)
                    {
                        var rangeObject = range.DataObject;
                        // Each range points back at the new parent so that the pair is saved with
                        // the relation in place.
                        rangeObject.CounterType = dataObject;
                        dataObject.Ranges.Add(rangeObject);
                    }
                }
                return dataObject;
            }

            set
            {
                if (value == null)
                {
                    return;
                }
                this.Id = value.Id;
                this.CounterId = value.CounterId;
                this.Name = value.Name;
                this.Description = value.Description;
                this.UnitValue = value.UnitValue;
                this.UnitName = value.UnitName;

                // Ranges is always replaced with a new list, even when the record has none, so the
                // property is never null after a load.
                this.Ranges = new List<CounterRange>();
                if (value.Ranges != null)
                {
                    foreach (var range in value.Ranges)
                    {
                        // Counter is set after DataObject inside the initializer, so the back
                        // reference always names this object.
                        this.Ranges.Add(new CounterRange { DataObject = range, Counter = this });
                    }
                }
            }
        }

        /// <summary>
        /// This method fills datalayer object with sdk object data.
        /// </summary>
        /// <param name="dataObject">Datalayer object to update.</param>
        public void UpdateDataObject(CounterTypeData dataObject)
        {
            // Only these two fields are written; ranges on an existing record are left alone.
            dataObject.CounterId = this.CounterId;
            dataObject.UnitValue = this.UnitValue;
        }
    }
}
