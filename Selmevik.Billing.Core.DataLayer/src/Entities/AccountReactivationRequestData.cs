using System;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// Represents a request for account reactivation to the future.
    /// </summary>
    public class AccountReactivationRequestData : AccountStatusChangeRequestData
    {
        /// <summary>
        /// Gets or sets the reactivation date.
        /// </summary>
        /// <value>The reactivation date.</value>
        public virtual DateTime ReactivationDate { get; set; }

        /// <summary>
        /// Determines whether two AccountReactivationRequestData object have the same value.
        /// </summary>
        /// <param name="obj">The System.Object to compare to the current AccountReactivationRequestData object</param>
        /// <returns>true if the value of the value parameter matches the value of the current AccountReactivationRequestData object; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            // This class compares by the Id inherited from the request base class. No GetHashCode
            // override is shown here.
            if (ReferenceEquals(this, obj)) return true;
            // Another request type sharing the base class is never equal to this one, even with
            // the same Id.
            if (obj == null || obj.GetType() != GetType()) return false;

            var reactivationRequest = (AccountReactivationRequestData)obj;

            // ReactivationDate takes no part in equality.
            return Id == reactivationRequest.Id;
        }
    }
}
