/*
 * Extends a status change request with a termination date, a termination option and an optional
 * reactivation period. Equals repeats the base Id comparison, and hashing is inherited from the
 * base, which also uses only Id.
 */
using System;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    public class AccountTerminationRequestData : AccountStatusChangeRequestData
    {
        public virtual DateTime TerminationDate { get; set; }

        public virtual int TerminationOption { get; set; }

        public virtual int? ReactivationPeriod { get; set; }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
                return true;
            if (obj == null || obj.GetType() != GetType())
                return false;

            var other = (AccountTerminationRequestData)obj;
            return Id == other.Id;
        }
    }
}
