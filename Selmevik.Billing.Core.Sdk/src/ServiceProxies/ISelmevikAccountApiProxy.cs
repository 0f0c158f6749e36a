using System;
using Selmevik.Billing.Core.Sdk.SelmevikAccountApi;

namespace Selmevik.Billing.Core.Sdk.ServiceProxies
{
    /// <summary>
    /// The account service contract as offered by a proxy that can be used in a using statement.
    /// </summary>
    public interface ISelmevikAccountApiProxy : ISelmevikAccountApi, IDisposable
    {
    }
}
