using System;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// CreditedInvoiceCustomAttributeData
    /// </summary>
    [Serializable]
    public class CreditedInvoiceCustomAttributeData : IDataObject
    {
        /// <summary>
        /// CreditedInvoiceCustomAttributeData constructor
        /// </summary>
        public CreditedInvoiceCustomAttributeData() : this(0, string.Empty, string.Empty, null)
        {
        }

        /// <summary>
        /// CreditedInvoiceCustomAttributeData constructor
        /// </summary>
        /// <param name="itemNo">ItemNo</param>
        /// <param name="name">Name</param>
        /// <param name="value">Value</param>
        /// <param name="payment">CreditedInvoiceData</param>
        public CreditedInvoiceCustomAttributeData(int itemNo, string name, string value, CreditedInvoiceData payment)
        {
            // The parameter named payment is stored as the owning credited invoice.
            ItemNo = itemNo;
            Name = name;
            Value = value;
            Invoice = payment;
        }

        /// <summary>
        /// Id has a private setter and is assigned by the mapper on save. Until then it is empty.
        /// </summary>
        public virtual Guid Id { get; private set; }
        public virtual int ItemNo { get; set; }
        public virtual string Name { get; set; }
        public virtual string Value { get; set; }
        public virtual CreditedInvoiceData Invoice { get; set; }

        /// <summary>
        /// Check if equal
        /// </summary>
        /// <param name="obj">Object to check with this</param>
        /// <returns>True or False</returns>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            if (obj == null || obj.GetType() != GetType()) return false;
            CreditedInvoiceCustomAttributeData other = (CreditedInvoiceCustomAttributeData)obj;
            // Equality uses Id alone, so unsaved attributes with different names or values compare
            // equal, and a set keeps only one of them.
            return Id == other.Id;
        }

        /// <summary>
        /// Unique identifier objects' hash
        /// </summary>
        /// <returns>Object hash</returns>
        public override int GetHashCode()
        {
            int result = 57;
            // The hash follows Id only, matching Equals. Changing the Id after the attribute is
            // put in a hash set breaks lookups.
            result = 27 * result * (Id.GetHashCode());
            return result;
        }
    }
}
