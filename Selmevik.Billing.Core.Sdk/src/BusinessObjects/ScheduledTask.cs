/*
 * Business object describing when a scheduled task runs (last and next run time, period, expiry)
 * and its run rules, mapped to and from ScheduledTaskData. The DataObject getter builds a full
 * copy that includes Id, and the setter loads one. UpdateDataObject writes every field except Id
 * onto an existing entity.
 */
using System;
using Selmevik.Billing.Core.DataLayer.Entities;
using System.Runtime.Serialization;
using Selmevik.ActionTrail.Base;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    /// <summary>
    /// Only the class, Id and Name carry SelmevikSerialize; the other members are marked for data
    /// contract serialization only.
    /// </summary>
    [DataContract]
    [SelmevikSerialize]
    public class ScheduledTask : IBusinessObject<ScheduledTaskData>
    {
        /// <summary>
        /// Task identifier.
        /// </summary>
        [DataMember]
        [SelmevikSerialize]
        public System.Guid Id { get; set; }

        /// <summary>
        /// Time task was last run.
        /// </summary>
        [DataMember]
        public DateTime LastRunTime { get; set; }

        /// <summary>
        /// Time task should be run again.
        /// </summary>
        [DataMember]
        public DateTime NextRunTime { get; set; }

		[DataMember]
        public TimeSpan ExpiresAfter { get; set; }

        #region IScheduleTask Members

        [SelmevikSerialize]
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public bool RunOnce { get; set; }

        [DataMember]
        public bool SkipHolidays { get; set; }

        [DataMember]
        public bool SkipWeekend { get; set; }

        /// <summary>
        /// Time to wait after last run of task should be run again.
        /// </summary>
        [DataMember]
        public TimeSpan Period { get; set; }

        [DataMember]
        public bool Finished { get; set; }

        /// <summary>
        /// Each field is mapped explicitly, so a property added to this class needs matching lines
        /// in the getter, the setter and UpdateDataObject to survive a round trip.
        /// </summary>
        public ScheduledTaskData DataObject
        {
            get
            {
				ScheduledTaskData result = new ScheduledTaskData()
				{
					Id = this.Id,
					Name = this.Name,
					ExpiresAfter = this.ExpiresAfter,
					LastRunTime = this.LastRunTime,
					NextRunTime = this.NextRunTime,
					Period = this.Period,
					RunOnce = this.RunOnce,
					Finished = this.Finished,
					SkipHolidays = this.SkipHolidays,
					SkipWeekend = this.SkipWeekend
				};

                return result;
            }
            set
            {
                // A null value leaves the task unchanged.
                if (value == null)
                    return;

                this.Id = value.Id;
                this.Name = value.Name;
                this.LastRunTime = value.LastRunTime;
                this.NextRunTime = value.NextRunTime;
                this.ExpiresAfter = value.ExpiresAfter;
                this.Period = value.Period;
                this.RunOnce = value.RunOnce;
                this.Finished = value.Finished;
            	this.SkipHolidays = value.SkipHolidays;
            	this.SkipWeekend = value.SkipWeekend;
            }
        }

        /// <summary>
        /// Id is not written, so the entity keeps its own identity; a null entity is ignored.
        /// </summary>
        public void UpdateDataObject(ScheduledTaskData dataObject)
        {
            if (dataObject == null)
                return;

            dataObject.Name = this.Name;
            dataObject.LastRunTime = this.LastRunTime;
            dataObject.NextRunTime = this.NextRunTime;
            dataObject.ExpiresAfter = this.ExpiresAfter;
            dataObject.Period = this.Period;
            dataObject.RunOnce = this.RunOnce;
            dataObject.Finished = this.Finished;
        	dataObject.SkipHolidays = this.SkipHolidays;
            dataObject.SkipWeekend = SkipWeekend;
        }

        #endregion
    }
}
