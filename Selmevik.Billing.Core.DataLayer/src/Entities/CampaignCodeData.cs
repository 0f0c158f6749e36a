using System;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// Represents campaign code entity. Campaign codes are used to give a possiblity to customers to apply campaign discount 
    /// during order calculation. If customer applies his campaign code and if code is valid then campaign with specified campaign code is 
    /// fetched and during order calculation specified amount is discounted from order payment.
    /// </summary>
    [Serializable]
    public class CampaignCodeData : IDataObject
    {
        public virtual Guid Id { get; set; }

        public virtual string Code { get; set; }

        /// <summary>
        /// UsedTimes is tracked against CanBeUsedTimes, and nothing in this entity enforces the
        /// limit.
        /// </summary>
        public virtual int CanBeUsedTimes { get; set; }

        public virtual int UsedTimes { get; set; }

        /// <summary>
        /// ValidFrom and ValidThru are stored only; no check between them is made here.
        /// </summary>
        public virtual DateTime ValidFrom { get; set; }

        public virtual DateTime ValidThru { get; set; }

        public virtual CampaignData Campaign { get; set; }

        #region Object overrided methods

        /// <summary>
        /// Codes are equal by Id, so two rows holding the same Code string are different codes.
        /// </summary>
        public override bool Equals(object obj) {
            if (ReferenceEquals(this, obj))
                return true;

            if (obj == null || obj.GetType() != GetType())
                return false;

            var other = (CampaignCodeData)obj;
            return Id == other.Id;
        }

        public override int GetHashCode() {
            var hash = 57;
            // Id has a public setter, so reassigning it changes the hash of a stored code.
            hash = 27 * hash * Id.GetHashCode();

            return hash;
        }

        #endregion
    }
}
