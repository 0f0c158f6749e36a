namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    using System;
    using System.Runtime.Serialization;
    using Selmevik.Billing.Core.DataLayer.Entities;

    /// <summary>
    /// Authorization Schema Role
    /// </summary>
    [DataContract]
    public class AuthorizationSchemaRole : IBusinessObject<AuthorizationSchemaRoleData>
    {
        /// <summary>
        /// Gets or sets the Id.
        /// </summary>
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>
        /// Gets or sets the role.
        /// </summary>
        [DataMember]
        public string Role { get; set; }

        /// <summary>
        /// Gets or sets the operation.
        /// </summary>
        [DataMember]
        public string Operation { get; set; }
        
        /// <summary>
        /// Gets or sets the data object.
        /// </summary>
        public AuthorizationSchemaRoleData DataObject
        {
            get
            {
                // Unlike the other business objects, Id is copied both ways, so this getter can
                // stand for an existing row.
                return new AuthorizationSchemaRoleData
                {
                    Id = Id,
                    Operation = Operation,
                    Role = Role
                };
            }

            // There is no null check: assigning null throws NullReferenceException.
            set
            {
                Id = value.Id;
                Operation = value.Operation;
                Role = value.Role;
            }
        }

        /// <summary>
        /// Updates the data object.
        /// </summary>
        /// <param name="dataObject">Data object to be updated.</param>
        public void UpdateDataObject(AuthorizationSchemaRoleData dataObject)
        {
            // UpdateDataObject also overwrites the target's Id with this object's Id.
            dataObject.Id = Id;
            dataObject.Operation = Operation;
            dataObject.Role = Role;
        }
    }
}
