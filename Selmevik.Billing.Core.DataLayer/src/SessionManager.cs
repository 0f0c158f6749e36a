using System;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using NHibernate;
using NHibernate.Cfg;

namespace Selmevik.Billing.Core.DataLayer
{
    /// <summary>
    /// Class that servers as a NHibernate session manager
    /// </summary>
    public sealed class SessionManager
    {
        /// <summary>
        /// Name of the data layer assembly
        /// </summary>
        private const string AssemblyName = "Selmevik.Billing.Core.DataLayer";

        /// <summary>
        /// Singleton instance
        /// </summary>
        private static readonly SessionManager instance = new SessionManager();

        /// <summary>
        /// NHibernate session factory
        /// </summary>
        private static ISessionFactory factory;

        /// <summary>
        /// Initializes the <see cref="SessionManager"/> class.
        /// Configure the session factory
        /// </summary>
        private SessionManager()
        {
            // Building the factory reads the mappings embedded in the data layer assembly. It runs
            // once, because the singleton is created by the static initializer.
            try
            {
                var config = new Configuration();
                config.AddAssembly(AssemblyName);
                factory = config.BuildSessionFactory();
            }
            catch (Exception exc)
            {
                // The "SDK Policy" exception policy decides whether the failure propagates. If it
                // returns false, construction completes with no factory, and every later
                // OpenSession call depends on that field.
                var rethrow = ExceptionPolicy.HandleException(exc, "SDK Policy");

                if (rethrow)
                {
                    // A bare throw keeps the original stack trace. Because this runs during static
                    // initialization, the caller sees it wrapped in a TypeInitializationException.
                    throw;
                }
            }
        }

        /// <summary>
        /// Gets the session manager instance
        /// </summary>
        /// <value>The instance.</value>
        public static SessionManager Instance
        {
            // Every caller shares this one instance, and through it the one session factory.
            get { return instance; }
        }

        /// <summary>
        /// Gets the session factory.
        /// </summary>
        /// <value>The session factory.</value>
        public ISessionFactory SessionFactory
        {
            get { return factory; }
        }

        /// <summary>
        /// Create new NHibernate session
        /// </summary>
        /// <returns></returns>
        public ISession OpenSession()
        {
            // Each call returns a new session that the caller owns and must dispose.
            var session = factory.OpenSession();
            // With FlushMode.Commit, changes reach the database only when a transaction commits.
            // Queries inside the session therefore do not trigger an automatic flush of pending
            // changes.
            session.FlushMode = FlushMode.Commit;
            return session;
        }
    }
}
