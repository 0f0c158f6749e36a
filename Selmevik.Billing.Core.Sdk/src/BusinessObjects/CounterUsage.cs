/*
 * Data contract that carries a counter's type, its measured value and a price. It can be
 * serialized both by the binary formatter and by WCF through its DataMember properties, and it
 * holds no logic.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Description;
using Selmevik.Billing.Core.DataLayer.Entities;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    [Serializable()]
    [DataContract()]
    public class CounterUsage
    {
        #region Class Constructor
        public CounterUsage() { }
        #endregion

        #region Public Properties
        [DataMember()]
        public CounterType CounterType { get; set; }
        [DataMember()]
        public decimal CounterValue { get; set; }
        [DataMember()]
        public decimal Price { get; set; }
        #endregion
    }
}
