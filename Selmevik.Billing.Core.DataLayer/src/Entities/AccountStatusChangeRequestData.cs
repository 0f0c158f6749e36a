/*
 * Stores a request to change a customer's account status, tied to a customer, a reseller and a
 * termination origin, with its custom attributes held as a child list. Identity is the Guid Id
 * alone. The exact runtime type check means an instance of a derived class never equals a base
 * instance, even with the same Id.
 */
using System;
using System.Collections.Generic;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    public class AccountStatusChangeRequestData : IDataObject
    {
        public virtual Guid Id { get; set; }

        public virtual Guid CustomerId { get; set; }

        public virtual Guid ResellerId { get; set; }

        public virtual TerminationOriginData Origin { get; set; }

        public virtual string Reason { get; set; }

        /// <summary>
        /// Status is a plain int, and repositories filter it against casted enum values such as
        /// AccountStatusChangeRequestStatusType.Pending.
        /// </summary>
        public virtual int Status { get; set; }

        public virtual IList<AccountStatusChangeRequestCustomAttributeData> CustomAttributes { get; set; }

        public virtual Guid CreatedByAccountId { get; set; }

        public virtual DateTime CreatedTime { get; set; }

        public virtual DateTime LastChangeTime { get; set; }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
                return true;
            if (obj == null || obj.GetType() != GetType())
                return false;

            var other = (AccountStatusChangeRequestData)obj;
            return Id == other.Id;
        }

        public override int GetHashCode()
        {
            int hash = 57;
            // The hash depends only on Id, matching Equals, so derived classes that also compare
            // by Id can inherit it unchanged.
            hash = (27 * hash) * Id.GetHashCode();

            return hash;
        }
    }
}
