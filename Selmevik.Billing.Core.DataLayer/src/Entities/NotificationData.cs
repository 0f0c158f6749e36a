/*
 * Abstract base entity for notifications with an Id, a Type string and a TimeStamp; equality and
 * hashing use only Id.
 */
using System;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    [Serializable]
    public abstract class NotificationData: IDataObject
    {
        public virtual Guid Id { get; set; }

        public virtual string Type { get; set; }

        public virtual DateTime TimeStamp { get; set; }


        public override bool Equals(object obj)
        {
            if (this == obj) 
                return true;
            
            // The exact type match means instances of two different subclasses never compare
            // equal, even when their Ids match.
            if (obj == null || obj.GetType() != GetType()) 
                return false;


            var t = (NotificationData)obj;

            return (Id == t.Id);
        }

        public override int GetHashCode()
        {
            var result = 57;
            result = (27 * result) * Id.GetHashCode();

            return result;
        }
    }
}
