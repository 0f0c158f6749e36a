/*
 * Plugin that returns AddressInfo for a reseller id, an identifier string and an entity kind,
 * company or person.
 */
using System;
using Selmevik.Billing.Core.Sdk.BusinessObjects;

namespace Selmevik.Billing.Core.Sdk.Plugins
{
    public interface IAddressFetchPlugin : IPlugin
    {
        AddressInfo GetAddressInfo( System.Guid resellerId, string identifier, EntityType type );
    }
}
