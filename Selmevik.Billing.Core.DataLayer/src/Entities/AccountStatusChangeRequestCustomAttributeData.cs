/*
 * Holds one named string attribute of a status change request, numbered by ItemNo. Equality and
 * hashing use only the Guid Id, so two attributes with the same Name and Value but different Ids
 * stay distinct.
 */
using System;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    public class AccountStatusChangeRequestCustomAttributeData : IDataObject
    {
        public virtual Guid Id { get; set; }

        public virtual AccountStatusChangeRequestData Request { get; set; }

        public virtual int ItemNo { get; set; }

        public virtual string Name { get; set; }

        public virtual string Value { get; set; }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
                return true;
            if (obj == null || obj.GetType() != GetType())
                return false;

            var other = (AccountStatusChangeRequestCustomAttributeData)obj;
            return Id == other.Id;
        }

        public override int GetHashCode()
        {
            int hash = 57;
            // The seed 57 times 27 gives 1539, which multiplies the Id hash; the product wraps on
            // overflow in C#'s default unchecked context.
            hash = (27 * hash) * Id.GetHashCode();

            return hash;
        }
    }
}
