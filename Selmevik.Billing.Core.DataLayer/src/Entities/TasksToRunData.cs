using System;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// Represents the tasks to run.
    /// </summary>
    [Serializable]
    public class TasksToRunData : IDataObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TasksToRunData"/> class.
        /// </summary>
        public TasksToRunData()
        {
        }

        /// <summary>
        /// Gets the id.
        /// </summary>
        /// <value>The id.</value>
        public virtual Guid Id { get; private set; }

        /// <summary>
        /// Gets or sets the account id.
        /// </summary>
        /// <value>The account id.</value>
        public virtual Guid AccountId { get; set; }

        /// <summary>
        /// Gets or sets the customer id.
        /// </summary>
        /// <value>The customer id.</value>
        public virtual Guid CustomerId { get; set; }

        /// <summary>
        /// Gets or sets the friendly id of the customer.
        /// </summary>
        /// <value>The customer friendly id.</value>
        public virtual string CustomerFriendlyId { get; set; }

        /// <summary>
        /// Gets or sets the item id.
        /// </summary>
        /// <value>The item id.</value>
        public virtual Guid ItemId { get; set; }

        /// <summary>
        /// Gets or sets the friendly id of the item.
        /// </summary>
        /// <value>The item friendly id.</value>
        public virtual string ItemFriendlyId { get; set; }

        /// <summary>
        /// Gets or sets the type of the item.
        /// </summary>
        /// <value>The type of the item.</value>
        public virtual string ItemType { get; set; }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>The status.</value>
        public virtual string Status { get; set; }

        /// <summary>
        /// Gets or sets the type of the task.
        /// </summary>
        /// <value>The type of the task.</value>
        public virtual string TaskType { get; set; }

        /// <summary>
        /// Gets or sets the created time.
        /// </summary>
        /// <value>The created time.</value>
        public virtual DateTime CreatedTime { get; set; }

        /// <summary>
        /// Gets or sets the last status change time.
        /// </summary>
        /// <value>The last status change time.</value>
        public virtual DateTime StatusLastChangeTime { get; set; }

        /// <summary>
        /// Gets or sets the last attempted processing time.
        /// </summary>
        /// <value>The last attempted processing time.</value>
        public virtual DateTime LastProcessingTime { get; set; }
        
        /// <summary>
        /// Determines whether two objects have the same values.
        /// </summary>
        /// <param name="obj">The System.Object to compare to the current object</param>
        /// <returns>true if the value of the value parameter matches the value of the current object; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            // Tasks are equal only when their Ids match. Id has a private setter, so it is
            // assigned when the task is loaded, not by callers.
            if (ReferenceEquals(this, obj)) return true;
            // A different runtime type always yields false.
            if (obj == null || obj.GetType() != GetType()) return false;

            var task = (TasksToRunData)obj;

            // New tasks all share Guid.Empty until one is assigned, so they compare as equal to
            // each other.
            return Id == task.Id;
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
                // The factor is 27 * 57 = 1539 times the Id hash. Overflow wraps inside unchecked.
                result = 27 * result * Id.GetHashCode();
                return result;
            }
        }
    }
}
