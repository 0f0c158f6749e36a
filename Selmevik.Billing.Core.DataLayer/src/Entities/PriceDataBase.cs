using System;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// Provides a base class for SetupFeeData and RecurringFeeData.
    /// </summary>
    public abstract class PriceDataBase : IDataObject
    {
        public virtual Guid Id { get; set; }
        public virtual Guid Reseller { get; set; }
        public virtual CurrencyData Currency { get; set; }
        public virtual decimal Value { get; set; }

        /// <summary>
        /// Checks if objects are equal
        /// </summary>
        /// <param name="obj">Object to check with</param>
        /// <returns>True/False</returns>
        public override bool Equals(object obj)
        {
            // Two prices count as equal only when they are of the same concrete type and share an
            // Id, so a setup fee and a recurring fee with one Id stay distinct.
            if (ReferenceEquals(this, obj)) return true;
            if (obj == null || obj.GetType() != GetType()) return false;
            PriceDataBase p = (PriceDataBase)obj;
            return this.Id == p.Id;
        }

        /// <summary>
        /// Returns unique object identifier
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            int result = 57;
            // The hash depends only on Id, which keeps it in step with Equals. Two unsaved prices
            // with an empty Id share one hash.
            result = 27 * result * this.Id.GetHashCode();
            return result;
        }
    }
}
