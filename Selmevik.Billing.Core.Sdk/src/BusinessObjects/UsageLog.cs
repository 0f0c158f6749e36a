/*
 * Converts a usage log record between its business object and its data-layer entity, converting
 * the nested counter type through that type's own DataObject property.
 */
using Selmevik.Billing.Core.DataLayer.Entities;
using System;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    public class UsageLog : IBusinessObject<UsageLogData>
    {
        public Guid Id { get; set; }
        public Guid CustomerId { get; set; }
        public CounterType CounterType { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public decimal CounterValue { get; set; }

        public UsageLogData DataObject
        {
            get
            {
                return new UsageLogData
                {
                    CustomerId = this.CustomerId,
                    CounterType = this.CounterType.DataObject,
                    StartTime = this.StartTime,
                    EndTime = this.EndTime,
                    CounterValue = this.CounterValue
                };
            }
            set
            {
                if (value == null)
                    return;

                this.Id = value.Id;
                this.CustomerId = value.CustomerId;
                // A new CounterType wrapper is built from the entity's counter type each time, so
                // it is never shared with an earlier instance.
                this.CounterType = new CounterType { DataObject = value.CounterType };
                this.StartTime = value.StartTime;
                this.EndTime = value.EndTime;
                this.CounterValue = value.CounterValue;
            }
        }

        public void UpdateDataObject(UsageLogData dataObject)
        {
            // dataObject and CounterType must both be non-null; the entity's counter type is
            // replaced with one newly built from CounterType.
            dataObject.CustomerId = this.CustomerId;
            dataObject.CounterType = this.CounterType.DataObject;
            dataObject.StartTime = this.StartTime;
            dataObject.EndTime = this.EndTime;
            dataObject.CounterValue = this.CounterValue;
        }
    }
}
