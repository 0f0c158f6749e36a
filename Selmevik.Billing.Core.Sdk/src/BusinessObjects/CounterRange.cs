/*
 * Converts a counter range, a decimal interval with its list of prices, between the business
 * object and CounterRangeData. Reading DataObject produces a new data graph, and assigning it
 * rebuilds the price list. In both directions each price is given a back-reference to its range.
 * UpdateDataObject instead merges into an existing data object and matches prices by Id, so stored
 * entries are updated rather than replaced.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using NHibernate;
using Selmevik.Billing.Core.DataLayer;
using Selmevik.Billing.Core.DataLayer.Entities;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    /// <summary>
    /// IsReference makes the serializer preserve object identity, so the same range reached several
    /// times in a graph is written once and then referenced.
    /// </summary>
    [DataContract(IsReference = true)]
    public class CounterRange : IBusinessObject<CounterRangeData>
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public Dictionary<Guid, string> MultilanguageNames { get; set; }

        [DataMember]
        public CounterType Counter { get; set; }

        [DataMember]
        public decimal LowerMargin { get; set; }

        [DataMember]
        public decimal UpperMargin { get; set; }

        [DataMember]
        public IList<CounterRangePrice> Prices { get; set; }

        #region IBusinessObject Members

        public CounterRangeData DataObject
        {
            get
            {
                // Only the margins and prices go into the new data object; Id, Name,
                // MultilanguageNames and Counter are not set here.
                var counterRangeData = new CounterRangeData
                                           {
                                               LowerMargin = this.LowerMargin,
                                               UpperMargin = this.UpperMargin,

                                               Prices = new List<CounterRangePriceData>()
                                           };

                if (this.Prices != null)
                {
                    foreach (var price in this.Prices)
                    {
                        var priceData = price.DataObject;
                        priceData.CounterRange = counterRangeData;

                        counterRangeData.Prices.Add(priceData);
                    }
                }

                return counterRangeData;
            }

            set
            {
                if (value == null)
                {
                    // In that case ignore, just that value can't be treated as
                    // BusinessObject, so we should use just is for accessing
                    // their values.

                    return;
                }

                this.Id = value.Id;
                this.Name = value.Name;

                this.LowerMargin = value.LowerMargin;
                this.UpperMargin = value.UpperMargin;

                // The price list is always replaced, even when the incoming data has none, so old
                // prices never survive an assignment.
                this.Prices = new List<CounterRangePrice>();

                if (value.Prices != null)
                {
                    foreach (var priceData in value.Prices)
                    {
                        this.Prices.Add(new CounterRangePrice
                                            {
                                                DataObject = priceData,
                                                Range = this
                                            });
                    }
                }
            }
        }

        public void UpdateDataObject(CounterRangeData dataObject)
        {
            dataObject.LowerMargin = this.LowerMargin;
            dataObject.UpperMargin = this.UpperMargin;

            if (this.Prices != null && this.Prices.Count > 0)
            {
                // Remove prices that don't exist in the new version.

                var notExistsInNewVer = dataObject.Prices.Where(priceData => this.Prices.Where(price => price.Id == priceData.Id).Count() == 0).ToList();
                // Data prices whose Id matches no current price are collected into a list first,
                // so the removals do not alter the sequence being walked. For example, data Ids
                // {A, B} against current Ids {B, empty} removes A.
                foreach (var priceData in notExistsInNewVer)
                {
                    dataObject.Prices.Remove(priceData);
                }

                // Update existing prices, create new.

                foreach (var price in this.Prices)
                {
                    // An empty Id marks a price that has not been stored yet; it is converted and
                    // attached to this data object. In the example above, the empty-Id price is
                    // added here and B is updated in the branch below.
                    if (price.Id == Guid.Empty)
                    {
                        var priceData = price.DataObject;
                        priceData.CounterRange = dataObject;

                        dataObject.Prices.Add(priceData);
                    }
                    else
                    {
                        var priceData = dataObject.Prices.Where(data => data.Id == price.Id);
                        // A price whose Id is absent from the data object is skipped, not added.
                        if (priceData.Count() > 0)
                        {
                            price.UpdateDataObject(priceData.First());
                        }
                    }
                }
            }
            else
            {
                // A null or empty price list clears all prices on the data object.
                dataObject.Prices.Clear();
            }
        }

        #endregion
    }
}
