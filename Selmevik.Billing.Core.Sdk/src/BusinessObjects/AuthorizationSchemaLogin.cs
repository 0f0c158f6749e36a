namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    #region Reference IMPORTS

    using System;
    using System.Linq;
    using System.Runtime.Serialization;

    using Selmevik.Billing.Core.DataLayer.Entities;

    #endregion

    /// <summary>
    /// This business object contains implementation of the <see cref="AuthorizationSchemaLogin" /> service class and all other 
    /// business functionality related to it.
    /// </summary>
    [DataContract]
    public class AuthorizationSchemaLogin : IBusinessObject<AuthorizationSchemaLoginData>
    {
        /// <summary>
        /// Parameterless constructor so serialization and object initializers can build instances.
        /// </summary>
        public AuthorizationSchemaLogin()
        {
        }

        #region Service Properties

        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Username { get; set; }

        [DataMember]
        public string Operation { get; set; }

        #endregion

        #region double-way Entity Generators

        /// <summary>
        /// Generate a new data object (for database peristance of only type <see cref="AuthorizationSchemaLoginData" />) from this local business object.
        /// </summary>
        public AuthorizationSchemaLoginData DataObject
        {
            // Copies all three fields into a new record each time it is read.
            get
            {
                return new AuthorizationSchemaLoginData()
                           {
                               Id = this.Id,
                               Operation = this.Operation,
                               Username = this.Username,
                           };
            }
            set
            {
                // Unlike the other business objects, a null value is not checked here and throws.
                this.Id = value.Id;
                this.Operation = value.Operation;
                this.Username = value.Username;
            }
        }

        /// <summary>
        /// Update an existing data object (mapped to a database entity) with local attribute values.
        /// </summary>
        /// <param name="dataObject">Data object (mapped to a database entity) to update</param>
        public void UpdateDataObject(AuthorizationSchemaLoginData dataObject)
        {
            // Overwrites the record's Id too, so updating an entity this way can change its key.
            dataObject.Id = this.Id;
            dataObject.Operation = this.Operation;
            dataObject.Username = this.Username;
        }
        #endregion
    }
}
