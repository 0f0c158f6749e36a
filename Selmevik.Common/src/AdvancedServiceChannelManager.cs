/*
 * Wraps a WCF channel factory and one channel for service contract T. The channel can be built so
 * that calls act as the current claims user, through that user's SAML bootstrap token. OpenChannel
 * builds a factory and channel and keeps them, reusing them while the factory stays open.
 * RecreateService aborts and rebuilds them with the last delegation flag. GetService and
 * IsValidUser check that the thread's current user is the one who opened a delegated channel.
 * OpenChannelWithCaching instead takes a shared factory from ChannelFactoryManager and returns a
 * channel built from an issued token without keeping it, and Dispose closes only the kept factory.
 */
using System;
using System.ServiceModel;
using System.Security.Principal;
using Microsoft.IdentityModel.Claims;
using Microsoft.IdentityModel.Protocols.WSTrust;
using System.IdentityModel.Tokens;
using System.Threading;

namespace Selmevik.Common
{
    public class AdvancedServiceChannelManager <T> : IDisposable where T : class
    {
        private readonly string endpointName;
        private readonly string configFilePath;
        /// <summary>
        /// Set only by OpenChannel and cleared by RecreateService and CleanUp; while it is non-null
        /// and Opened, OpenChannel returns the kept service instead of building a new one.
        /// </summary>
        private SelmevikChannelFactory<T> factory;
        private T service;
        private bool disposed = false;
        /// <summary>
        /// Holds the flag from the last call to either open method; RecreateService reuses it, and
        /// GetService and IsValidUser compare users only when it is true.
        /// </summary>
        private bool identityDelegation = false;
        /// <summary>
        /// Name of the claims identity that opened the delegated channel; calls to OpenChannel
        /// without delegation leave it unchanged.
        /// </summary>
        private string userForDelegation = null;

        public AdvancedServiceChannelManager(string endpointName)
        {
            this.endpointName = endpointName;
        }

        public AdvancedServiceChannelManager(string endpointName, string configFilePath)
        {
            this.endpointName = endpointName;
            this.configFilePath = configFilePath;
        }

        /// <summary>
        /// The finalizer passes false, so the factory, a managed object that may already be
        /// finalized, is left alone.
        /// </summary>
        ~AdvancedServiceChannelManager()
        {
            CleanUp(false);
        }   

        #region IDisposable implementation

        public void Dispose()
        {
            CleanUp(true);
            GC.SuppressFinalize(this);
        }

        #endregion IDisposable implementation

        #region Public methods

        public T OpenChannel(bool useIdentityDelegation)
        {
            identityDelegation = useIdentityDelegation;

            // The delegation flag above is updated even when this branch hands back the existing
            // channel unchanged.
            if (factory != null && factory.State == CommunicationState.Opened)
            {
                /*
                 * This is temporary fix for Cassini bug.
                 *  
                 * Without this fix after refreshing page in web brower
                 * we get following exception when creating new channel:
                 * 
                 *  System.ArgumentException: Cannot create two headers with the same name 
                 *  'ProductOrderServiceToken' but it is different actor and mustUnderstand values.
                 */
                return service;
            }

            SelmevikChannelFactory<T> fact;

            if (String.IsNullOrEmpty(configFilePath))
                fact = new SelmevikChannelFactory<T>(endpointName);
            else
                fact = new SelmevikChannelFactory<T>(endpointName, configFilePath);

            ChannelFactoryOperations.ConfigureChannelFactory(fact);

            SecurityToken token = null;
            T svc;

            if (useIdentityDelegation)
            {
                SecurityToken callerToken = null;

                IClaimsPrincipal principal = Thread.CurrentPrincipal as IClaimsPrincipal;
                if (principal != null)
                {
                    IClaimsIdentity identity = principal.Identity as IClaimsIdentity;
                    callerToken = identity.BootstrapToken;
                }

                // Only a SAML bootstrap token is accepted; any other token type, a null token or a
                // missing claims principal leaves token null, and the check below throws.
                if ((callerToken != null) && (callerToken is SamlSecurityToken))
                {
                    token = callerToken;
                }

                if (token == null)
                {
                    throw new InvalidOperationException("Unable to find client token. Check if your ServiceHost is correctly configured.");
                }

                userForDelegation = principal.Identity.Name;

                svc = ChannelFactoryOperations.CreateChannelActingAs<T>(fact, token);
            }
            else
            {
                svc = fact.CreateChannel();
            }
            // The factory and channel are stored only after creation succeeds, so an exception
            // leaves the previous pair in place.
            service = svc;
            factory = fact;
            return svc;
        }

        /// <summary>
        /// The factory comes from the process-wide cache and is shared, so it is not put in the
        /// factory field and Dispose never closes it; the returned channel is not stored either, so
        /// GetService does not return it.
        /// </summary>
        public T OpenChannelWithCaching(bool useIdentityDelegation)
        {
            identityDelegation = useIdentityDelegation;

            SelmevikChannelFactory<T> fact;
            if (String.IsNullOrEmpty(configFilePath))
            {
                fact = ChannelFactoryManager<T>.Instance.GetChannelFactory(endpointName);
            }
            else
            {
                fact = ChannelFactoryManager<T>.Instance.GetChannelFactory(endpointName, configFilePath);
            }               

            SecurityToken token = null;
            SecurityToken callerToken = null;
            IClaimsPrincipal principal = Thread.CurrentPrincipal as IClaimsPrincipal;
            if (principal != null)
            {
                IClaimsIdentity identity = principal.Identity as IClaimsIdentity;
                callerToken = identity.BootstrapToken;
            }

            if ((callerToken != null) && (callerToken is SamlSecurityToken))
            {
                token = callerToken;
            }

            // Without delegation a missing token is allowed, and null is passed on to
            // GetTokenForCallerToken.
            if ((useIdentityDelegation == true) && (token == null))
            {
                throw new InvalidOperationException("Unable to find client token. Check if your ServiceHost is correctly configured.");
            }

            WcfTokenProvider wcfTokenProvider = new WcfTokenProvider();
            SecurityToken accessToken = wcfTokenProvider.GetTokenForCallerToken<T>(token, fact);
            // With no claims principal on the thread the stored user becomes null.
            userForDelegation = principal != null ? principal.Identity.Name : null;
            return ChannelFactoryOperations.CreateChannelWithIssuedToken(fact, accessToken);
        }

        public bool IsIdentityDelegationUsed()
        {
            return identityDelegation;
        }

        /// <summary>
        /// Abort is used rather than Close, and the factory is then set to null so that
        /// OpenChannel's reuse check fails and a fresh factory and channel are built.
        /// </summary>
        public void RecreateService()
        {
            if (factory != null)
            {
                factory.Abort();
                factory = null;
            }
            OpenChannel(identityDelegation);
        }

        /// <summary>
        /// Returns false only when delegation is on and the thread principal's name differs from
        /// userForDelegation; without delegation it always returns true.
        /// </summary>
        public bool IsValidUser()
        {
            if (identityDelegation && (userForDelegation != 
                    (Thread.CurrentPrincipal as IClaimsPrincipal).Identity.Name))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Uses the same comparison as IsValidUser, but throws a SecurityTokenException naming both
        /// users instead of returning false.
        /// </summary>
        public T GetService()
        {
            if (identityDelegation && (userForDelegation != 
                    (Thread.CurrentPrincipal as IClaimsPrincipal).Identity.Name))
            {
                throw new SecurityTokenException("Current user " + (Thread.CurrentPrincipal as IClaimsPrincipal).Identity.Name + 
                        " is not the user (" + userForDelegation + ") that has opened channel for identity delegation");
            }
            return service;
        }

        #endregion Public methods

        #region Helper methods

        /// <summary>
        /// Close is tried first, and a faulted factory or a Close timeout falls back to Abort. Both
        /// Dispose and the finalizer mark the instance disposed, so any later call does nothing.
        /// </summary>
        private void CleanUp(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    if (factory != null)
                    {
                        try
                        {
                            // Properly dispose the channel if possible 
                            factory.Close();
                        }
                        catch (CommunicationObjectFaultedException)
                        {
                            factory.Abort();
                        }
                        catch (TimeoutException)
                        {
                            // Can be thrown by Close
                            factory.Abort();
                        }
                        factory = null;
                    }
                }
            }
            this.disposed = true;
        }
        #endregion Helper methods
    }
}
