using System;
using System.Collections.Generic;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// Class that represents an upgrade group.
    /// </summary>
    [Serializable]
    public class UpgradeGroupData : IDataObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UpgradeGroupData"/> class.
        /// </summary>
        public UpgradeGroupData()
        {
        }

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>The id.</value>
        public virtual Guid Id { get; set; }

        /// <summary>
        /// Gets or sets the name of the group.
        /// </summary>
        /// <value>The name.</value>
        public virtual string Name { get; set; }

        /// <summary>
        /// Gets or sets the items in that group.
        /// </summary>
        /// <value>The items.</value>
        public virtual IList<UpgradeGroupMemberData> Items { get; set; }
        
        /// <summary>
        /// Determines whether two objects have the same value.
        /// </summary>
        /// <param name="obj">The System.Object to compare to the current object</param>
        /// <returns>true if the value of the value parameter matches the value of the current object; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            // Groups are compared by Id only. Items is never initialised here, so it stays null
            // until it is set or loaded.
            if (ReferenceEquals(this, obj)) return true;
            // A different runtime type always yields false.
            if (obj == null || obj.GetType() != GetType()) return false;

            var upgradeGroupData = (UpgradeGroupData)obj;

            // Groups that still hold Guid.Empty compare as equal.
            return Id == upgradeGroupData.Id;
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
