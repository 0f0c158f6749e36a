/*
 * Stores the schedule of a named task: last and next run times, a repeat period, an expiry span,
 * and flags for running once, being finished and skipping holidays or weekends. The class only
 * holds these values, and equality and hashing use Id alone.
 */
using System;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// Represents scheduled task entity.
    /// </summary>
    [Serializable]
    public class ScheduledTaskData : IDataObject
    {
        public virtual Guid Id { get; set; }
        public virtual DateTime LastRunTime { get; set; }
        public virtual DateTime NextRunTime { get; set; }
        /// <summary>
        /// ExpiresAfter and Period are TimeSpans, so they hold durations, not points in time.
        /// </summary>
        public virtual TimeSpan ExpiresAfter { get; set; }
        public virtual string Name { get; set; }
        public virtual bool RunOnce { get; set; }
        public virtual TimeSpan Period { get; set; }
        public virtual bool Finished { get; set; }
        public virtual bool SkipHolidays { get; set; }
        public virtual bool SkipWeekend { get; set; }

        #region Object overrided methods

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
                return true;

            if (obj == null || obj.GetType() != GetType())
                return false;

            var other = (ScheduledTaskData)obj;
            return Id == other.Id;
        }

        public override int GetHashCode()
        {
            var hash = 57;
            hash = (27 * hash) * Id.GetHashCode();

            return hash;
        }
        #endregion
    }
}
