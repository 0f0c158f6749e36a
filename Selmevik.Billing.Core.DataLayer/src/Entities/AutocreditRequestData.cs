/*
 * Records a request tied to an invoice and a customer, with the time it was requested and a
 * free-text status. Identity rests only on Id, which both Equals and GetHashCode use, and an
 * object of a derived type never equals one of this exact type.
 */
using System;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    [Serializable]
    public class AutocreditRequestData : IDataObject
    {
        public virtual Guid Id { get; set; }
        public virtual Guid Invoice { get; set; }
        public virtual Guid Customer { get; set; }
        public virtual DateTime RequestedTime { get; set; }
        public virtual string Status { get; set; }
        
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

            AutocreditRequestData castObject = (AutocreditRequestData)obj;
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
