/*
 * Records one counter reading for a customer over a time span, together with the counter type it
 * belongs to. It is not marked Serializable. Equals and GetHashCode compare only Id, and an object
 * of a derived type never equals one of this type.
 */
using System;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    public class UsageLogData : IDataObject
    {
        public virtual Guid Id { get; set; }
        public virtual Guid CustomerId { get; set; }
        public virtual CounterTypeData CounterType { get; set; }
        public virtual DateTime StartTime { get; set; }
        public virtual DateTime EndTime { get; set; }
        public virtual decimal CounterValue { get; set; }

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

            UsageLogData castObject = (UsageLogData)obj;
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
