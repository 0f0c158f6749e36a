/*
 * Gives each request, WCF operation or thread a bag of named properties plus typed extensions,
 * reached through Current. Where the context lives is decided on every access by
 * GetLifetimeManager: a lifetime manager type named in SelmevikCommon configuration, or else
 * detection of an ASP.NET request, a WCF operation or plain thread storage. A new manager object
 * is built on each call, so managers keep nothing between calls beyond the storage they write to.
 * Callers create a context with CreateExecutionContext, read it through Current, and end it with
 * Dispose, which also disposes its disposable extensions.
 */
using System;
using System.Collections.Generic;
using Selmevik.Common.Configuration;
using System.Web;
using System.ServiceModel;

namespace Selmevik.Common
{
    public class ExecutionContext : ExtensionSupport, IDisposable
    {
        private static object threadExecutionContextLock = new object();
        /// <summary>
        /// Named values set through the indexer, kept apart from the typed extensions held by
        /// ExtensionSupport.
        /// </summary>
        private Dictionary<string, object> properties = new Dictionary<string, object>();

        public static ExecutionContext Current
        {
            get
            {
                IExecutionContextLifetimeManager lifetime = GetLifetimeManager();
                return lifetime.GetCurrentExecutionContext();
            }
        }

        /// <summary>
        /// Private so every instance comes from CreateExecutionContext, which registers it with the
        /// lifetime manager.
        /// </summary>
        private ExecutionContext()
        {
        }

        /// <summary>
        /// A configured type name wins; Type.GetType returns null for an unknown name, which makes
        /// CreateInstance throw and leads to the Fallback check. A type that loads but does not
        /// implement the interface gives null here without any exception.
        /// </summary>
        public static IExecutionContextLifetimeManager GetLifetimeManager()
        {
            IExecutionContextLifetimeManager lifetime = null;
            if (SelmevikCommon.Instance != null && SelmevikCommon.Instance.ExecutionContext != null)
            {
                try
                {
                    string lifetimeTypeName = SelmevikCommon.Instance.ExecutionContext.LifetimeManager;
                    Type lifetimeType = Type.GetType(lifetimeTypeName);
                    lifetime = Activator.CreateInstance(lifetimeType) as IExecutionContextLifetimeManager;
                }
                catch (Exception)
                {
                    if (SelmevikCommon.Instance.ExecutionContext.Fallback)
                    {
                        lifetime = CreateAvailableLifetimeManager();
                    }
                    else
                    {
                        throw;
                    }
                }
            }
            else
            {
                lifetime = CreateAvailableLifetimeManager();
            }

            return lifetime;
        }

        /// <summary>
        /// Detection order matters: an HTTP request is used even when a WCF operation context also
        /// exists, and thread storage is the last resort.
        /// </summary>
        public static IExecutionContextLifetimeManager CreateAvailableLifetimeManager()
        {
            IExecutionContextLifetimeManager lifetime = null;
            if (HttpContext.Current != null && HttpContext.Current.Items != null)
            {
                lifetime = new AspExecutionContextLifetimeManager();
            }
            else if (OperationContext.Current != null)
            {
                lifetime = new ServiceBasedExecutionContextLifetimeManager();
            }
            else
            {
                lifetime = new ThreadBasedExecutionContextLifetimeManager();
            }
            return lifetime;
        }

        /// <summary>
        /// A missing key reads as null, so it cannot be told apart from a stored null; setting
        /// replaces any earlier value.
        /// </summary>
        public virtual object this[string propertyName]
        {
            set
            {
                properties[propertyName] = value;
            }
            get
            {
                object p = null;
                properties.TryGetValue(propertyName, out p);
                return p;
            }
        }

        public static ExecutionContext CreateExecutionContext()
        {
            ExecutionContext ec = new ExecutionContext();
            if (ec == null)
            {
                throw new InvalidOperationException("Execution context cannot be created");
            }
            // Registering replaces what an ASP.NET store held; in a WCF store that already holds a
            // context, the extension setter throws InvalidOperationException.
            IExecutionContextLifetimeManager lifetime = GetLifetimeManager();
            lifetime.SetCurrentExecutionContext(ec);
            return ec;

        }

        /// <summary>
        /// Unregisters from the store before disposing each IDisposable extension, such as a
        /// WcfChannelManager; extensions stay in the dictionary, so a second call disposes them
        /// again.
        /// </summary>
        public void Dispose()
        {
            IExecutionContextLifetimeManager lifetime = GetLifetimeManager();
            lifetime.RemoveCurrentExecutionContext(this);
            Object[] allExtensions = GetAllExtensions();
            foreach (Object o in allExtensions)
            {
                IDisposable disp = o as IDisposable;
                if (disp != null)
                {
                    disp.Dispose();
                }
            }
        }
    }
}
