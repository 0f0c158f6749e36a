/*
 * Stores, reads and deletes ApplicationConfigurationData records through NHibernate sessions taken
 * from DataLayer.SessionManager. Each method opens its own session, and the writing methods also
 * open a transaction, commit it, and then log an action trail entry under the current thread
 * principal's name. Key-based methods find the record with a criteria query on the Key property.
 * Failures go through the Enterprise Library "SDK Policy": if the policy asks for a rethrow, the
 * original exception propagates; otherwise Create and GetByKey return null and the other methods
 * return quietly.
 */
namespace Selmevik.Billing.Core.Sdk.Configuration.Utility
{
    using System;

    public class ApplicationConfigurationBuilder
    {
        /// <summary>
        /// Creates the specified application configuration data.
        /// </summary>
        /// <param name="applicationConfigurationData">The application configuration data.</param>
        /// <returns></returns>
        public static DataLayer.Entities.ApplicationConfigurationData Create(DataLayer.Entities.ApplicationConfigurationData applicationConfigurationData)
        {
            // The try also covers the logging after the commit, so a logging failure reaches the
            // policy even though the row is already saved, and Create may then return null for a
            // stored record.
            try
            {
                using (var session = DataLayer.SessionManager.Instance.OpenSession())
                {
                    using (var transaction = session.BeginTransaction())
                    {
                        // Save inserts the entity; the log message below reads its Id afterwards.
                        session.Save(applicationConfigurationData);

                        transaction.Commit();
                        // Runs only after Commit returns, so only committed changes are logged.
                        Logging.LoggingHelper.LogActionTrail(1, "Debug", "Create", string.Format(
                            "ApplicationConfiguration with ID: {0} created.",
                                applicationConfigurationData.Id),
                            string.Empty,
                            System.Threading.Thread.CurrentPrincipal.Identity.Name,
                            new System.Collections.Generic.Dictionary<string, object>());

                        // Returns the same instance that was passed in.
                        return applicationConfigurationData;
                    }
                }
            }
            catch (Exception ex)
            {
                // HandleException applies the configured policy and returns whether the caller
                // should rethrow.
                var rethrow = Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "SDK Policy");
                if (rethrow)
                {
                    // A bare throw keeps the original stack trace.
                    throw;
                }
                else
                {
                    // A null return means the policy swallowed the failure.
                    return null;
                }
            }
        }

        /// <summary>
        /// Updates the specified application configuration data.
        /// </summary>
        /// <param name="applicationConfigurationData">The application configuration data.</param>
        public static void Update(DataLayer.Entities.ApplicationConfigurationData applicationConfigurationData)
        {
            try
            {
                using (var session = DataLayer.SessionManager.Instance.OpenSession())
                {
                    using (var transaction = session.BeginTransaction())
                    {
                        // SaveOrUpdate inserts or updates the entity depending on whether
                        // NHibernate treats it as new or existing.
                        session.SaveOrUpdate(applicationConfigurationData);

                        transaction.Commit();
                        Logging.LoggingHelper.LogActionTrail(1, "Debug", "Update", string.Format(
                            "ApplicationConfiguration with ID: {0} updated.",
                                applicationConfigurationData.Id),
                            string.Empty,
                            System.Threading.Thread.CurrentPrincipal.Identity.Name,
                            new System.Collections.Generic.Dictionary<string, object>());
                    }
                }
            }
            catch (Exception ex)
            {
                var rethrow = Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "SDK Policy");
                if (rethrow)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Updates the value for key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        public static void UpdateByKey(string key, string value)
        {
            try
            {
                using (var session = DataLayer.SessionManager.Instance.OpenSession())
                {
                    using (var transaction = session.BeginTransaction())
                    {
                        // UniqueResult returns null when no row has this key and throws when more
                        // than one does, so the key must match exactly one row.
                        var configuration = session.CreateCriteria(typeof(DataLayer.Entities.ApplicationConfigurationData))
                                                   .Add(NHibernate.Criterion.Restrictions.Eq("Key", key))
                                                   .UniqueResult<DataLayer.Entities.ApplicationConfigurationData>();
                        // If the key was not found, configuration is null and this line throws;
                        // that exception goes to the policy.
                        configuration.Value = value;
                        session.SaveOrUpdate(configuration);

                        transaction.Commit();
                        Logging.LoggingHelper.LogActionTrail(1, "Debug", "UpdateByKey", string.Format(
                            "ApplicationConfiguration with key: {0} updated.",
                                key),
                            string.Empty,
                            System.Threading.Thread.CurrentPrincipal.Identity.Name,
                            new System.Collections.Generic.Dictionary<string, object>());
                    }
                }
            }
            catch (Exception ex)
            {
                var rethrow = Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "SDK Policy");
                if (rethrow)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Gets the by key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        public static DataLayer.Entities.ApplicationConfigurationData GetByKey(string key)
        {
            try
            {
                using (var session = DataLayer.SessionManager.Instance.OpenSession())
                {
                    // A read-only query, so no transaction is opened; an unknown key gives null.
                    var configuration = session.CreateCriteria(typeof(DataLayer.Entities.ApplicationConfigurationData))
                                               .Add(NHibernate.Criterion.Restrictions.Eq("Key", key))
                                               .UniqueResult<DataLayer.Entities.ApplicationConfigurationData>();
                    // The entity is returned after its session is disposed.
                    return configuration;
                }
            }
            catch (Exception ex)
            {
                var rethrow = Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "SDK Policy");
                if (rethrow)
                {
                    throw;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Deletes the by key.
        /// </summary>
        /// <param name="key">The key.</param>
        public static void DeleteByKey(string key)
        {
            try
            {
                using (var session = DataLayer.SessionManager.Instance.OpenSession())
                {
                    using (var transaction = session.BeginTransaction())
                    {
                        var configuration = session.CreateCriteria(typeof(DataLayer.Entities.ApplicationConfigurationData))
                                                   .Add(NHibernate.Criterion.Restrictions.Eq("Key", key))
                                                   .UniqueResult<DataLayer.Entities.ApplicationConfigurationData>();
                        // Relies on the lookup above finding exactly one row for the key.
                        session.Delete(configuration);

                        transaction.Commit();
                        Logging.LoggingHelper.LogActionTrail(1, "Debug", "DeleteByKey", string.Format(
                            "ApplicationConfiguration with key: {0} deleted.",
                                key),
                            string.Empty,
                            System.Threading.Thread.CurrentPrincipal.Identity.Name,
                            new System.Collections.Generic.Dictionary<string, object>());
                    }
                }
            }
            catch (Exception ex)
            {
                // As in the other methods, only a rethrow decision from the policy lets the
                // exception reach the caller.
                var rethrow = Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "SDK Policy");
                if (rethrow)
                {
                    throw;
                }
            }
        }
    }
}
