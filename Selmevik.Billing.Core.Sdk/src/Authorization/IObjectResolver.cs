/*
 * Resolves an authorization schema object to a Guid within an NHibernate session, and lists the
 * resolved objects as strings.
 */
using System;
using System.Collections.Generic;
using Selmevik.Billing.Core.Sdk.BusinessObjects;
using NHibernate;

namespace Selmevik.Billing.Core.Sdk.Authorization
{
    public interface IObjectResolver
    {
        List<string> GetResolvedObjects();
        Guid ResolveObjectAuthorization(ISession session, AuthorizationSchemaObject authorizationObject);
    }
}
