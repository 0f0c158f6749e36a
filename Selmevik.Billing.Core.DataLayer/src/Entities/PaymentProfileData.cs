using System;
using System.Collections.Generic;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// Class that represents payment profile entity.
    /// </summary>
    [Serializable]
    public class PaymentProfileData : IDataObject
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public PaymentProfileData() : this(Guid.Empty, null, 1, new List<PaymentProfileCustomAttributeData>())
        { }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="accountId">Id of the Account that this payment profile belongs to.</param>
        /// <param name="paymentMethod">Payment method that is associated with specific payment profile.</param>
        /// <param name="status">Payment profile status.</param>
        /// <param name="attributes">Attributes list.</param>
        public PaymentProfileData(Guid accountId, PaymentMethodData paymentMethod, int status, IList<PaymentProfileCustomAttributeData> attributes)
        {
            // The default constructor passes status 1, no payment method and an empty attribute
            // list. Attributes is then non-null while PaymentMethod is null, and PluginName and
            // GuiPluginName stay null.
            AccountId = accountId;
            PaymentMethod = paymentMethod;
            Status = status;
            // The caller's list is stored as the same reference, so later changes made through
            // either reference are seen by both.
            Attributes = attributes;
        }

        /// <summary>
        /// Payment profile unique identifier.
        /// </summary>
        public virtual Guid Id { get; set; }

        /// <summary>
        /// Id of an account this payment profile belongs to.
        /// </summary>
        public virtual Guid AccountId { get; set; }

        /// <summary>
        /// Payment method that is associated with specific payment profile.
        /// </summary>
        public virtual PaymentMethodData PaymentMethod { get; set; }

        /// <summary>
        /// Payment profile status.
        /// </summary>
        public virtual int Status { get; set; }

        /// <summary>
        /// Payment plugin name.
        /// </summary>
        public virtual string PluginName { get; set; }

        /// <summary>
        /// GUI payment plugin name.
        /// </summary>
        public virtual string GuiPluginName { get; set; }

        /// <summary>
        /// Payment profile custom attribute list.
        /// </summary>
        public virtual IList<PaymentProfileCustomAttributeData> Attributes { get; set; }
        
        /// <summary>
        /// Method for comparing two payment profile instances.
        /// </summary>
        /// <param name="obj">Other payment profile instance.</param>
        /// <returns>True if instances have same Id, False otherwise.</returns>
        public override bool Equals(object obj)
        {
            if (this == obj) return true;
            // Reference check first, then an exact runtime type match. Only Id decides equality;
            // status and attributes are ignored.
            if (obj == null || obj.GetType() != GetType()) return false;


            var t = (PaymentProfileData)obj;

            return (Id == t.Id);
        }

        /// <summary>
        /// Method for computing payment profile instance hash code.
        /// </summary>
        /// <returns>Instance hash code.</returns>    
        public override int GetHashCode()
        {
            var result = 57;
            // The hash is 1539 (27 * 57) times the Id's hash, wrapping on overflow. Id is publicly
            // settable, so do not change it while the instance is in a hash set.
            result = (27 * result) * Id.GetHashCode();

            return result;
        }
    }
}
