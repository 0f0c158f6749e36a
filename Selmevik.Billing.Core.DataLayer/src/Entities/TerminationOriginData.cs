/*
 * Names a termination origin that status change requests reference, and stores two boolean flags,
 * CanBeReactivated and CanOverwriteExistingRequest. Equality and hashing use Id only.
 */
using System;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    public class TerminationOriginData : IDataObject
    {
        public virtual Guid Id { get; set; }

        public virtual string Name { get; set; }

        public virtual bool CanBeReactivated { get; set; }

        public virtual bool CanOverwriteExistingRequest { get; set; }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
                return true;

            if (obj == null || obj.GetType() != GetType())
                return false;

            TerminationOriginData other = (TerminationOriginData)obj;
            return Id == other.Id;
        }

        public override int GetHashCode()
        {
            int hash = 57;
            hash = (27 * hash) * Id.GetHashCode();

            return hash;
        }
    }
}
