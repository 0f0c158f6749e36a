/*
 * Represents a named date span, optionally with a day to exclude and a flag for recurrence.
 * Equality and hashing use only Id and require the exact runtime type.
 */
using System;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// HolidayData
    /// </summary>
    [Serializable]
    public class HolidayData : IDataObject
    {
        /// <summary>
        /// Both dates come from separate reads of DateTime.Now in local time, so StartDate and
        /// EndDate can differ by a few ticks; ExcludeDay is null and Recurring is false.
        /// </summary>
        public HolidayData()
            : this(string.Empty, DateTime.Now,DateTime.Now,null,false)
        {
        }

        public HolidayData(string name, DateTime startDate, DateTime endDate, int? excludeDay, bool recurring)
        {
            this.Name = name;            
            this.StartDate = startDate;
            this.EndDate = endDate;
            this.ExcludeDay = excludeDay;
            this.Recurring = recurring;            
        }
        
        public virtual Guid Id { get; set; }
        public virtual string Name { get; set; }        
        public virtual DateTime StartDate { get; set; }
        public virtual DateTime EndDate { get; set; }
        /// <summary>
        /// Null means no day is excluded; the integer is stored without any validation.
        /// </summary>
        public virtual int? ExcludeDay { get; set; }
        public virtual bool Recurring { get; set; }

        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }

            if (obj == null || obj.GetType() != this.GetType())
            {
                return false;
            }

            HolidayData castObject = (HolidayData)obj;
            return (this.Id == castObject.Id);
        }

        public override int GetHashCode()
        {
            int hashCode = 57;
            hashCode = 27 * hashCode * this.Id.GetHashCode();
            return hashCode;
        }
    }
}
