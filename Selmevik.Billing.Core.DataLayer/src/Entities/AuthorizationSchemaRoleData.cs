using System;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// Class that defines an authorization schema for a particular role
    /// </summary>
    [Serializable]
    public class AuthorizationSchemaRoleData : IDataObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AuthorizationSchemaRoleData"/> class.
        /// </summary>
        public AuthorizationSchemaRoleData() : this(string.Empty, string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AuthorizationSchemaRoleData"/> class.
        /// </summary>
        /// <param name="operation">The operation.</param>
        /// <param name="role">The role.</param>
        public AuthorizationSchemaRoleData(string operation, string role)
        {
            // The parameterless constructor passes empty strings, so Operation and Role start
            // non-null. Account stays Guid.Empty.
            Operation = operation;
            Role = role;
        }

        /// <summary>
        /// Gets the authorization schema role id
        /// </summary>
        public virtual Guid Id { get; set; }

        /// <summary>
        /// Gets or sets the operation.
        /// </summary>
        /// <value>The operation.</value>
        public virtual string Operation { get; set; }

        /// <summary>
        /// Gets or sets the role.
        /// </summary>
        /// <value>The role.</value>
        public virtual string Role { get; set; }

        /// <summary>
        /// Gets or sets the customer id.
        /// </summary>
        /// <value>The customer id.</value>
        public virtual Guid Account { get; set; }

        /// <summary>
        /// Determines whether two AuthorizationSchemaRoleData object have the same value.
        /// </summary>
        /// <param name="obj">The System.Object to compare to the current AuthorizationSchemaRoleData object</param>
        /// <returns>true if the value of the value parameter matches the value of the current AuthorizationSchemaRoleData object; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            // Equality depends on Id alone. Operation, Role and Account are ignored.
            if (ReferenceEquals(this, obj)) return true;
            // A different runtime type always yields false.
            if (obj == null || obj.GetType() != GetType()) return false;

            var authorizationRoleData = (AuthorizationSchemaRoleData)obj;

            // Unsaved role entries share Guid.Empty and so compare as equal.
            return Id == authorizationRoleData.Id;
        }

        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// </summary>
        /// <returns>A hash code for the current AuthorizationSchemaRoleData object.</returns>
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
