using System;
using System.Collections.Generic;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// Entity class for campaign table.
    /// </summary>
    [Serializable]
    public class CampaignData : IDataObject
    {
        /// <summary>
        /// Campaign Identificator.
        /// </summary>
        public virtual Guid Id { get; set; }

        /// <summary>
        /// Campaign name.
        /// </summary>
        public virtual string Name { get; set; }

        /// <summary>
        /// Campaign validity start time.
        /// </summary>
        public virtual DateTime ValidFrom { get; set; }

        /// <summary>
        /// Campaign validity end time.
        /// </summary>
        public virtual DateTime ValidThru { get; set; }

        /// <summary>
        /// Campaign discounts.
        /// </summary>
        public virtual IList<CampaignDiscountData> Discounts { get; set; }

        /// <summary>
        /// Campaign order custom attribuite overrides.
        /// </summary>
        public virtual IList<CampaignOrderCustomAttributeOverrideData> CampaignOrderCustomAttributeOverrides { get; set; }

        /// <summary>
        /// Campaign order item custom attribuite overrides.
        /// </summary>
        public virtual IList<CampaignOrderItemCustomAttributeOverrideData> CampaignOrderItemCustomAttributeOverrides { get; set; }

        /// <summary>
        /// Campaign codes.
        /// </summary>
        public virtual IList<CampaignCodeData> CampaignCodes { get; set; }

        /// <summary>
        /// Method for comparing two campaign instances.
        /// </summary>
        /// <param name="obj">Other campaign instance.</param>
        /// <returns>True if instances have same Id, False otherwise.</returns>
        public override bool Equals(object obj)
        {
            // Reference check first, then an exact runtime type match. An instance of a subclass
            // never equals a CampaignData with the same Id.
            if (this == obj) return true;
            if (obj == null || obj.GetType() != GetType()) return false;

            var t = (CampaignData)obj;

            // Only Id is compared. Name, validity dates and the discount and override lists play
            // no part in equality.
            return Id == t.Id;
        }

        /// <summary>
        /// Method for computing campaign instance hash code.
        /// </summary>
        /// <returns>Instance hash code.</returns>
        public override int GetHashCode()
        {
            var result = 57;
            // The hash is 1539 times the Id's hash, wrapping on overflow. Id has a public setter,
            // so changing it after the instance is stored in a hash-based collection leaves it
            // filed under the old hash.
            result = (27 * result) * Id.GetHashCode();

            return result;
        }
    }
}
