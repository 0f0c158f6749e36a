using System;
using System.Collections.Generic;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// Class which represents a tax definition.
    /// </summary>
    public class TaxDefinitionData : IDataObject
    {
        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>The id.</value>
        public virtual Guid Id { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public virtual string Name { get; set; }

        /// <summary>
        /// Gets or sets the compound flag.
        /// </summary>
        /// <value>The compound flag.</value>
        public virtual bool Compound { get; set; }

        /// <summary>
        /// Gets or sets the item categories.
        /// </summary>
        /// <value>The item categories.</value>
        public virtual IList<ItemCategoryData> ItemCategories { get; set; }

        /// <summary>
        /// Gets or sets the accounts that use this tax definition.
        /// </summary>
        /// <value>The resellers.</value>
        public virtual IList<AccountDetailsData> Resellers { get; set; }
        
        /// <summary>
        /// Gets or sets the rules related to this tax definition.
        /// </summary>
        /// <value>The rules.</value>
        public virtual IList<TaxRuleData> Rules { get; set; }

        /// <summary>
        /// Determines whether two objects have the same value.
        /// </summary>
        /// <param name="obj">The System.Object to compare to the current object</param>
        /// <returns>true if the value of the value parameter matches the value of the current object; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            // Tax definitions are compared by Id only. The collections and the Compound flag take
            // no part.
            if (ReferenceEquals(this, obj)) return true;
            // A different runtime type always yields false.
            if (obj == null || obj.GetType() != GetType()) return false;

            var taxDefinitionData = (TaxDefinitionData)obj;

            // Definitions that still hold Guid.Empty compare as equal.
            return Id == taxDefinitionData.Id;
        }

        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// </summary>
        /// <returns>A hash code for the current object.</returns>
        public override int GetHashCode()
        {
            unchecked
            {
                var result = 57;
                // The result is 1539 times the Guid hash, wrapping on overflow.
                result = 27 * result * Id.GetHashCode();
                return result;
            }
        }
    }
}
