using System;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
	/// <summary>
	/// A class that represents a single, raw global search result
	/// </summary>
	[Serializable]
    public class GlobalSearchResultRawData : IDataObject
	{

        /// <summary>
        /// Initializes a new instance of the <see cref="GlobalSearchResultRawData"/> class.
        /// </summary>
        public GlobalSearchResultRawData()
        {
            
        }
        /// <summary>
        /// Gets or sets the Id
        /// </summary>
        public virtual int Id { get; set; }

        /// <summary>
        /// Gets or sets the customer id For this particular object
        /// </summary>
        public virtual Guid CustomerId { get; set; }

        /// <summary>
        /// Gets or sets the customer number for the customer for this particular object.
        /// </summary>
        public virtual string CustomerNumber { get; set; }

        /// <summary>
        /// Gets or sets the customer status for the customer for this particular object
        /// </summary>
        public virtual string CustomerStatus { get; set; }

        /// <summary>
        /// Gets or sets the customer type for the customer for this particular object
        /// </summary>
        public virtual string CustomerType { get; set; }

        /// <summary>
        /// Gets or sets the relevance of the particual result on scale 0..100
        /// </summary>
        public virtual int Relevance { get; set; }

        /// <summary>
        /// Gets or sets the global object type name.
        /// </summary>
        /// <value>The type of the object.</value>
        public virtual string ObjectType { get; set; }

        /// <summary>
        /// Gets or sets the global object id.
        /// </summary>
        /// <value>The object id.</value>
        public virtual Guid ObjectId { get; set; }

        /// <summary>
        /// Gets or sets the global object friendly name.
        /// </summary>
        /// <value>The object friendly name.</value>
        public virtual string ObjectFriendlyName { get; set; }
        
        /// <summary>
        /// Gets or sets the name of the property that was a matched for the search query.
        /// </summary>
        /// <value>The name of the property.</value>
        public virtual string PropertyName { get; set; }

        /// <summary>
        /// Gets or sets the value of the matched property for the search query.
        /// </summary>
        /// <value>The value of the property.</value>
        public virtual string PropertyValue { get; set; }

		/// <summary>
		/// Gets or sets the name of the details property from customer's CustomerDetailsData list which
        /// passed the where cluase filter
		/// </summary>
        /// <value>The name of the customer details.</value>
		public virtual string CustomerDetailName { get; set; }

        /// <summary>
        /// Gets or sets the value of the details property from customer's CustomerDetailsData list which
        /// passed the where cluase filter
        /// </summary>
        /// <value>The customer details value.</value>
        public virtual string CustomerDetailValue { get; set; }

        /// <summary>
        /// Determines whether two GlobalSearchResultRawData object have the same value.
        /// </summary>
        /// <param name="obj">The System.Object to compare to the current GlobalSearchResultRawData object</param>
        /// <returns>true if the value of the value parameter matches the value of the current GlobalSearchResultRawData object; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            // Search results are compared by their integer Id only. Fields such as Relevance and
            // ObjectId take no part.
            if (ReferenceEquals(this, obj)) return true;
            // A different runtime type is never equal.
            if (obj == null || obj.GetType() != GetType()) return false;

            var searchData = (GlobalSearchResultRawData)obj;

            // Two unsaved results both hold Id 0 and so compare as equal.
            return Id == searchData.Id;
        }

        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// </summary>
        /// <returns>A hash code for the current GlobalSearchResultRawData object.</returns>
        public override int GetHashCode()
        {
            unchecked
            {
                var result = 57;
                // For an int the hash equals the value itself, so Id 2 gives 1539 * 2 = 3078. Ids
                // above about 1.39 million wrap through overflow inside unchecked.
                result = 27 * result * Id.GetHashCode();
                return result;
            }
        }
	}
}
