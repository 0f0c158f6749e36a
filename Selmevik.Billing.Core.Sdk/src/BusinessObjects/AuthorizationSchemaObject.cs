/*
 * Holds a named authorization entry identified by a Guid, plus an allow flag that both
 * constructors leave false, so access must be granted explicitly by setting IsAllowed.
 */
using System;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    public class AuthorizationSchemaObject
    {
        public AuthorizationSchemaObject() :
            this(string.Empty, Guid.Empty)
        {
        }

        public AuthorizationSchemaObject(string name, Guid id)
        {
            Name = name;
            Id = id;

            IsAllowed = false;
        }

        public string Name
        {
            get;
            set;
        }

        public Guid Id
        {
            get;
            set;
        }

        public bool IsAllowed
        {
            get;
            set;
        }

    }

}
