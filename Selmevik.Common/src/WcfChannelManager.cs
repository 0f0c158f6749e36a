/*
 * Owns one WCF client channel of type T for a binding name, optionally read from a separate
 * configuration file. OpenChannel gets a factory from ChannelFactoryManager and a token from
 * WcfTokenProvider; with identity delegation it uses the current principal's SAML bootstrap token
 * and records that user's name, which GetService and IsValidUser later compare against.
 * WcfChannelCache keeps one manager per T as an ExecutionContext extension, and
 * ExecutionContext.Dispose closes it.
 */
using System;
using System.IdentityModel.Tokens;
using System.Security.Principal;
using System.ServiceModel;
using System.Threading;
using Microsoft.IdentityModel.Claims;
using Microsoft.IdentityModel.Protocols.WSTrust;

namespace Selmevik.Common
{
    public class WcfChannelManager<T> : IDisposable where T : class
    {
        private readonly string bindingName;
        private readonly string configFilePath;

        /// <summary>
        /// Null before OpenChannel and after HandleException or disposal, which makes
        /// WcfChannelCache open a new channel.
        /// </summary>
        private T service;
        private bool disposed;
        private bool identityDelegation;
        /// <summary>
        /// Name of the principal whose bootstrap token opened the channel; set only when delegation
        /// is used.
        /// </summary>
        private string userForDelegation;

        public WcfChannelManager(string bindingName)
        {
            this.bindingName = bindingName;
        }

        public WcfChannelManager(string bindingName, string configFilePath)
        {
            this.bindingName = bindingName;
            this.configFilePath = configFilePath;
        }

        /// <summary>
        /// Passes false, so the finalizer leaves the channel alone and closes nothing.
        /// </summary>
        ~WcfChannelManager()
        {
            CleanUp(false);
        }

        /// <summary>
        /// The flag stops repeated cleanup; OpenChannel clears it so a reopened channel is closed
        /// by the next Dispose.
        /// </summary>
        public void Dispose()
        {
            if (!disposed)
            {
                CleanUp(true);
                GC.SuppressFinalize(this);
            }
            disposed = true;
        }

        public T OpenChannel(bool useIdentityDelegation)
        {
            identityDelegation = useIdentityDelegation;

            // An empty configFilePath means the default configuration file.
            SelmevikChannelFactory<T> channelFactory = String.IsNullOrEmpty(configFilePath)
                ? ChannelFactoryManager<T>.Instance.GetChannelFactory(bindingName)
                : ChannelFactoryManager<T>.Instance.GetChannelFactory(bindingName, configFilePath);

            SecurityToken token = null;
            if (useIdentityDelegation)
            {
                SecurityToken tokenGeneric = null;
                IClaimsPrincipal currentIdentity = Thread.CurrentPrincipal as IClaimsPrincipal;
                if (currentIdentity != null)
                {
                    IClaimsIdentity identity = currentIdentity.Identity as IClaimsIdentity;
                    if (identity != null)
                    {
                        tokenGeneric = identity.BootstrapToken;
                    }
                }

                // Only a SAML bootstrap token is accepted; any other type, like a missing token,
                // ends in the exception below.
                if (tokenGeneric != null && tokenGeneric is SamlSecurityToken)
                {
                    token = tokenGeneric;
                }
                if (token == null)
                {
                    throw new InvalidOperationException("Unable to find client token. Check if your ServiceHost is correctly configured.");
                }
                // Recorded so GetService can refuse a caller other than the one whose token is on
                // the channel.
                userForDelegation = currentIdentity.Identity.Name;
            }
            SecurityToken serializedToken = new WcfTokenProvider().GetTokenForCallerToken<T>(token, channelFactory);
            service = ChannelFactoryOperations.CreateChannelWithIssuedToken<T>(channelFactory, serializedToken);
            disposed = false;

            return service;
        }

        public bool IsIdentityDelegationUsed()
        {
            return identityDelegation;
        }

        public bool IsValidUser()
        {
            IClaimsPrincipal currentIdentity = Thread.CurrentPrincipal as IClaimsPrincipal;

            // True when delegation is off; with it on, only when the current principal's name
            // equals the recorded one, so a different user on the same thread gives false.
            return !identityDelegation || (currentIdentity != null && userForDelegation == currentIdentity.Identity.Name);
        }

        public T GetService()
        {
            IClaimsPrincipal currentIdentity = Thread.CurrentPrincipal as IClaimsPrincipal;

            // Without delegation any principal gets the channel; with it, a different user gets
            // SecurityTokenException.
            if (identityDelegation && (currentIdentity == null || userForDelegation != currentIdentity.Identity.Name))
            {
                throw new SecurityTokenException(string.Format("Current user {0} is not the user ({1}) that has opened channel for identity delegation.", currentIdentity != null ? currentIdentity.Identity.Name : String.Empty, userForDelegation));
            }

            return service;
        }

        public void HandleException(Exception ex)
        {
            if (service != null)
            {
                // FaultException is tested first because it derives from CommunicationException;
                // after a fault the channel is closed normally, while every other error aborts it.
                if (ex is FaultException)
                {
                    (service as ICommunicationObject).Close();
                }
                else if (ex is TimeoutException)
                {
                    (service as IClientChannel).Abort();
                }
                else if (ex is CommunicationException)
                {
                    (service as IClientChannel).Abort();
                }
                else
                {
                    (service as IClientChannel).Abort();
                }
                // Dropped so the next WcfChannelCache.GetChannel opens a fresh channel.
                service = null;
            }
        }

        private void CleanUp(bool disposing)
        {
            // Close can throw on a faulted or slow channel; those two cases fall back to Abort.
            if (disposing && service != null)
            {
                try
                {
                    (service as ICommunicationObject).Close();
                }
                catch (CommunicationObjectFaultedException)
                {
                    (service as IClientChannel).Abort();
                }
                catch (TimeoutException)
                {
                    (service as IClientChannel).Abort();
                }
                service = null;
            }
        }
    }
}
