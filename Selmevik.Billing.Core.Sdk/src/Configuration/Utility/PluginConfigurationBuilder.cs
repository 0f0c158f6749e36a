/*
 * Static create, update, delete and lookup operations for per-reseller plugin configuration
 * entries stored through NHibernate. Each method opens its own session; each write runs in its own
 * transaction, commits, then records an action-trail entry under the current thread principal's
 * name. Any exception, including the ArgumentException thrown for a missing plugin or entry, goes
 * to the Enterprise Library "SDK Policy". The original exception is rethrown only when the policy
 * asks for it; otherwise Create and the lookups return null, and Update and Delete return
 * normally. Entries are found either by Id or by plugin name, reseller and key.
 */
using System;
using System.Collections.Generic;
using Selmevik.Billing.Core.Sdk.BusinessObjects;
using NHibernate.Linq;
using NHibernate.Criterion;
using Selmevik.Billing.Core.DataLayer;
using Selmevik.Billing.Core.DataLayer.Entities;
using Selmevik.Billing.Core.Sdk.Logging;
using System.Threading;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace Selmevik.Billing.Core.Sdk.Configuration.Utility
{
    public class PluginConfigurationBuilder
    {
        /// <summary>
        /// Creates new plugin configuration and saves it to DB.
        /// </summary>
        /// <param name="pluginConfiguration">Plugin configuration for that plugin.</param>
        /// <returns>Saved plugin configuration</returns>
        public static PluginConfiguration Create(PluginConfiguration pluginConfiguration)
        {

            try
            {

                using (var session = SessionManager.Instance.OpenSession())
                {
                    using (var transaction = session.BeginTransaction())
                    {

                        // The data object is built before the plugin lookup; its Plugin and
                        // Reseller are filled in afterwards from the lookup and the input.
                        PluginConfigurationData data = pluginConfiguration.DataObject;

                        // UniqueResult returns null when nothing matches and throws when more than
                        // one plugin has the name.
                        PluginData pluginData = session
                            .CreateCriteria<PluginData>()
                            .Add(Restrictions.Eq("Name", pluginConfiguration.PluginName))
                            .UniqueResult<PluginData>();

                        if (pluginData == null)
                        {
                            // Throwing here leaves the transaction uncommitted, and the exception
                            // still passes through the policy handler below.
                            throw new ArgumentException(string.Format("Unable to find plugin by the specified Plugin name: {0}.", pluginConfiguration.PluginName));
                        }

                        data.Plugin = pluginData;
                        data.Reseller = pluginConfiguration.ResellerId;

                        session.Save(data);
                        transaction.Commit();

                        // Built after Commit so that data.Id holds the identifier assigned on
                        // save.
                        string message = string.Format("PluginConfiguration with ID: {0} and PluginID: {1} and ResellerID: {2} created.", data.Id, data.Plugin.Id, data.Reseller);

                        // A failure while logging also lands in the catch block, by which point
                        // the configuration is already saved.
                        Selmevik.Billing.Core.Sdk.Logging.LoggingHelper.LogActionTrail(
                            (int)ActionTrailLogEvents.ConfigurationChanged,
                            "Trace",
                            "Create",
                            message,
                            String.Empty,
                            Thread.CurrentPrincipal.Identity.Name,
                            new Dictionary<string, object>());

                        // The returned object is a new one loaded from the saved entity rather
                        // than the input.
                        return new PluginConfiguration() { DataObject = data };
                    }
                }
            }
            catch (Exception ex)
            {
                // HandleException applies the named policy and returns whether the caller should
                // rethrow; "throw;" keeps the original stack trace.
                bool rethrow = ExceptionPolicy.HandleException(ex, "SDK Policy");
                if (rethrow)
                    throw;
                // Reached only when the policy swallows the exception, so callers must treat null
                // as failure.
                return null;
            }
        }

        /// <summary>
        /// Updates PluginConfiguration value by the key.
        /// </summary>
        /// <param name="key">Key for the existing plugin configuration.</param>
        /// <param name="newValue">New value</param>
        /// <param name="pluginName">Plugin name</param>
        /// <param name="resellerId">Reseller ID</param>
        public static void Update(string key, string newValue, string pluginName,Guid resellerId)
        {
            try
            {
                using (var session = SessionManager.Instance.OpenSession())
                {
                    using (var transaction = session.BeginTransaction())
                    {
                        // Matches the entry by joined plugin name, reseller and key; more than one
                        // match makes UniqueResult throw.
                        PluginConfigurationData data = session
                            .CreateCriteria<PluginConfigurationData>()
                                .CreateAlias("Plugin", "plugin")
                                    .Add(Restrictions.Eq("plugin.Name", pluginName))
                                .Add(Restrictions.Eq("Reseller", resellerId))
                                .Add(Restrictions.Eq("Key", key))
                            .UniqueResult<PluginConfigurationData>();

                        // When no entry exists yet, a new one is created for this key and bound to
                        // the reseller and to the plugin found by name, which makes Update an
                        // insert-or-update.
                        if (data == null)
                        {
                            data = new PluginConfigurationData(key, newValue);
                            data.Plugin = session
                            .CreateCriteria<PluginData>()
                            .Add(Restrictions.Eq("Name", pluginName))
                            .UniqueResult<PluginData>();
                            data.Reseller = resellerId;
                        }

                        // Set on both paths so that an existing entry also gets the new value.
                        data.Value = newValue;

                        // SaveOrUpdate inserts the new entity or updates the loaded one in the
                        // same call.
                        session.SaveOrUpdate(data);
                        transaction.Commit();

                        Selmevik.Billing.Core.Sdk.Logging.LoggingHelper.LogActionTrail(
                            (int)ActionTrailLogEvents.ConfigurationChanged,
                            "Trace",
                            "Update",
                            string.Format("Updated PluginConfiguration with ID: {0}.", data.Id),
                            String.Empty,
                            Thread.CurrentPrincipal.Identity.Name,
                            new Dictionary<string, object>());

                    }
                }
            }
            catch (Exception ex)
            {
                // When the policy swallows the exception, the caller gets no sign that the update
                // failed.
                bool rethrow = ExceptionPolicy.HandleException(ex, "SDK Policy");
                if (rethrow)
                    throw;
            }
        }

        /// <summary>
        /// Deletes existing plugin configuration by the given ID
        /// </summary>
        /// <param name="pluginConfigurationId">Existing PluginConfiguration identifier.</param>
        public static void Delete(Guid pluginConfigurationId)
        {

            try
            {
                using (var session = SessionManager.Instance.OpenSession())
                {
                    using (var transaction = session.BeginTransaction())
                    {
                        // Get loads by primary key and returns null when no row has that Id.
                        PluginConfigurationData data = session.Get<PluginConfigurationData>(pluginConfigurationId);

                        if (data == null)
                        {
                            throw new ArgumentException(string.Format("Unable to find plugin configuration by specified ID: {0}.", pluginConfigurationId));
                        }

                        session.Delete(data);
                        transaction.Commit();

                        // Logs the requested Id, since the entity has already been deleted at this
                        // point.
                        Selmevik.Billing.Core.Sdk.Logging.LoggingHelper.LogActionTrail(
                            (int)ActionTrailLogEvents.ConfigurationChanged,
                            "Trace",
                            "Delete",
                            string.Format("PluginConfiguration with ID: {0} deleted.", pluginConfigurationId),
                            String.Empty,
                            Thread.CurrentPrincipal.Identity.Name,
                            new Dictionary<string, object>());

                    }
                }
            }
            catch (Exception ex)
            {
                bool rethrow = ExceptionPolicy.HandleException(ex, "SDK Policy");
                if (rethrow)
                    throw;
            }
        }

        /// <summary>
        /// Gets existing plugin configuration by the given ID
        /// </summary>
        /// <param name="pluginConfigurationId">Existing PluginConfiguration identifier.</param>
        public static PluginConfiguration GetById(Guid pluginConfigurationId)
        {
            // Read-only lookup with no transaction; it returns null both when no entry exists and
            // when the policy swallows an error.
            try
            {
                using (var session = SessionManager.Instance.OpenSession())
                {

                    PluginConfigurationData data = session.Get<PluginConfigurationData>(pluginConfigurationId);

                    if (data == null) return null;
                        

                    return new PluginConfiguration { DataObject = data };
                    
                }
            }
            catch (Exception ex)
            {
                bool rethrow = ExceptionPolicy.HandleException(ex, "SDK Policy");
                if (rethrow)
                    throw;
                return null;
            }
        }

        /// <summary>
        /// Gets existing plugin configuration by the given ID
        /// </summary>
        /// <param name="key">PluginConfiguration key</param>
        /// <param name="resellerId">Reseller ID</param>
        /// <param name="pluginName">Plugin name</param>
        public static PluginConfiguration GetByKey(string key, Guid resellerId, string pluginName)
        {
            try
            {
                // Uses the same plugin-name, reseller and key criteria as Update, so it finds the
                // entry Update would change.
                using (var session = SessionManager.Instance.OpenSession())
                {
                    PluginConfigurationData data = session.CreateCriteria<PluginConfigurationData>()
                        .CreateAlias("Plugin", "plugin")
                            .Add(Restrictions.Eq("plugin.Name", pluginName))
                        .Add(Restrictions.Eq("Reseller", resellerId))
                        .Add(Restrictions.Eq("Key", key))
                    .UniqueResult<PluginConfigurationData>();

                    if(data == null) return null;
                    
                    return new PluginConfiguration { DataObject = data };
                }
            }
            catch (Exception ex)
            {
                bool rethrow = ExceptionPolicy.HandleException(ex, "SDK Policy");
                if (rethrow)
                    throw;
                return null;
            }
        }


    }
}
