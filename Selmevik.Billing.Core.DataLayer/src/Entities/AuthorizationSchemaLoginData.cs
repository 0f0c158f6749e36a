using System;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// Class that defines an authorization schema for a particular login
    /// </summary>
    [Serializable]
    public class AuthorizationSchemaLoginData : IDataObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AuthorizationSchemaLoginData"/> class.
        /// </summary>
        public AuthorizationSchemaLoginData() : this(string.Empty, string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AuthorizationSchemaLoginData"/> class.
        /// </summary>
        /// <param name="operation">The operation.</param>
        /// <param name="login">The login.</param>
        public AuthorizationSchemaLoginData(string operation, string login)
        {
            // The parameterless constructor passes empty strings here, so Operation and Username
            // are never null after it runs. Id and Account remain Guid.Empty.
            Operation = operation;
            Username = login;
        }

        /// <summary>
        /// Gets the authorization schema login id
        /// </summary>
        public virtual Guid Id { get; set; }

        /// <summary>
        /// Gets or sets the operation.
        /// </summary>
        /// <value>The operation.</value>
        public virtual string Operation { get; set; }

        /// <summary>
        /// Gets or sets the username - in case of autenticated implementation
        /// <remarks>This is how UserTransaction defines the login name</remarks>
        /// </summary>
        public virtual string Username { get; set; }

        /// <summary>
        /// Gets or sets the customer id.
        /// </summary>
        /// <value>The customer id.</value>
        public virtual Guid Account { get; set; }

        /// <summary>
        /// Determines whether two AuthorizationSchemaLoginData object have the same value.
        /// </summary>
        /// <param name="obj">The System.Object to compare to the current AuthorizationSchemaLoginData object</param>
        /// <returns>true if the value of the value parameter matches the value of the current AuthorizationSchemaLoginData object; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            // Equality depends on Id alone. Operation, Username and Account are ignored.
            if (ReferenceEquals(this, obj)) return true;
            // A different runtime type always yields false.
            if (obj == null || obj.GetType() != GetType()) return false;

            var authorizationLoginData = (AuthorizationSchemaLoginData)obj;

            return Id == authorizationLoginData.Id;
        }

        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// </summary>
        /// <returns>A hash code for the current AuthorizationSchemaLoginData object.</returns>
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
