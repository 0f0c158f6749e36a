// Stand-in for WIF 3.5's Microsoft.IdentityModel.Protocols.WSTrust.ChannelFactoryOperations
// (Microsoft.IdentityModel.dll), only the members Selmevik.Common calls.
// WIF hands the given token to the channel, where it is used only when the binding asks for an
// issued token (a federation binding with an issuer). Mono's WCF makes no channel for such a
// binding, and for every other binding the token is not presented, so here the channel is made
// as the factory is configured. Each channel comes from its own factory over the given factory's
// endpoint: Mono's WCF disposes a factory's transport when one of its channels is closed or
// aborted, which would leave a shared (cached) factory unable to make another channel.
using System.IdentityModel.Tokens;
using System.ServiceModel;

namespace Microsoft.IdentityModel.Protocols.WSTrust
{
    public static class ChannelFactoryOperations
    {
        /// <summary>
        /// WIF puts its federated client credentials on the factory here; they act only on issued
        /// tokens, which no channel here presents, so the factory is left as configured.
        /// </summary>
        public static void ConfigureChannelFactory<T>(ChannelFactory<T> channelFactory)
        {
        }

        public static T CreateChannelActingAs<T>(ChannelFactory<T> channelFactory, SecurityToken actAs)
        {
            return new ChannelFactory<T>(channelFactory.Endpoint).CreateChannel();
        }

        public static T CreateChannelWithIssuedToken<T>(ChannelFactory<T> channelFactory, SecurityToken issuedToken)
        {
            return new ChannelFactory<T>(channelFactory.Endpoint).CreateChannel();
        }
    }
}
