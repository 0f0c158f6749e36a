using System;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// Entity class for subscription price table.
    /// </summary>
    [Serializable]
    public class SubscriptionPriceData : IDataObject
    {
        /// <summary>
        /// Unique identificator.
        /// </summary>
        public virtual Guid Id { get; private set; }

        /// <summary>
        /// Subscription to which price belongs.
        /// </summary>
        public virtual SubscriptionData Subscription { get; set; }

        /// <summary>
        /// Price currency.
        /// </summary>
        public virtual CurrencyData Currency { get; set; }

        /// <summary>
        /// Price description.
        /// </summary>
        public virtual string Description { get; set; }

        /// <summary>
        /// Price value.
        /// </summary>
        public virtual decimal Value { get; set; }

        /// <summary>
        /// Additional discount in percents.
        /// </summary>
        public virtual decimal Discount { get; set; }

        /// <summary>
        /// Method for comparing two subscription price instances.
        /// </summary>
        /// <param name="obj">Other subscription price instance.</param>
        /// <returns>True if instances have same Id, False otherwise.</returns>
        public override bool Equals(object obj)
        {
            // Reference equality is checked first. The exact runtime type must then match, so an
            // instance of a subclass never equals this type, even with the same Id.
            if (this == obj) return true;
            if (obj == null || obj.GetType() != GetType()) return false;

            var t = (SubscriptionPriceData)obj;

            return (Id == t.Id);
        }

        /// <summary>
        /// Method for computing subscription price instance hash code.
        /// </summary>
        /// <returns>Instance hash code.</returns>
        public override int GetHashCode()
        {
            var result = 57;
            // 27 * 57 = 1539, so the hash is 1539 times the Id's hash, wrapping silently on
            // overflow. Equal Ids always give equal hashes, which keeps it consistent with Equals.
            result = (27 * result) * Id.GetHashCode();

            return result;
        }
    }
}
