using System;
using System.Collections.Generic;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// Class which represents and item category.
    /// </summary>
    public class ItemCategoryData : IDataObject
    {
        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>The id.</value>
        public virtual Guid Id { get; set; }
        
        /// <summary>
        /// Gets or sets the category id.
        /// </summary>
        /// <value>The category id.</value>
        public virtual string CategoryId { get; set; }
        
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public virtual string Name { get; set; }
        
        /// <summary>
        /// Gets or sets the items.
        /// </summary>
        /// <value>The items.</value>
        public virtual IList<ItemData> Items { get; set; }

        /// <summary>
        /// Determines whether two objects have the same value.
        /// </summary>
        /// <param name="obj">The System.Object to compare to the current object</param>
        /// <returns>true if the value of the value parameter matches the value of the current object; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            // Categories are compared by Id only, not by CategoryId or Name.
            if (ReferenceEquals(this, obj)) return true;
            // A different runtime type always yields false.
            if (obj == null || obj.GetType() != GetType()) return false;

            var itemCategoryData = (ItemCategoryData)obj;

            // Items is not initialised here and stays null until it is assigned or loaded.
            return Id == itemCategoryData.Id;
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
