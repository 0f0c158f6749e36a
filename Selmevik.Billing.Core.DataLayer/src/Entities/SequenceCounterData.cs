/*
 * Keeps an integer counter value for each reseller and counter type, identified by Id. Unlike most
 * entities here it is not marked Serializable; Equals and GetHashCode compare only Id.
 */
using System;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    public class SequenceCounterData : IDataObject
    {
        public virtual Guid Id { get; set; }
        public virtual Guid ResellerId { get; set; }
        public virtual int CounterType { get; set; }
        /// <summary>
        /// A plain int with no increment logic here; callers read and write it directly.
        /// </summary>
        public virtual int Value { get; set; }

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

            SequenceCounterData castObject = (SequenceCounterData)obj;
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
