/*
 * Creates plugin instances by reflection from class names stored in the database. GetPluginByName
 * loads one enabled plugin by name. GetInstances collects enabled plugins and workflow custom
 * actions whose class implements a requested interface. Both of these hand the SDK API object to
 * each instance and route failures through the "SDK Policy" exception policy. The GetInstance
 * overloads build an instance straight from a class name, with no lookup and no API assignment.
 */
using System;
using System.Collections.Generic;
using Selmevik.Billing.Core.DataLayer.Entities;
using NHibernate.Criterion;
using Selmevik.Billing.Core.DataLayer;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace Selmevik.Billing.Core.Sdk.Plugins
{
    public class PluginFactory
    {
        public static T GetPluginByName<T>(String pluginName, ISelmevikBillingApi selmevikBillingApi) where T : class, IPlugin
        {
            // Failures, including the no-such-plugin exception thrown below, go to the exception
            // policy; the exception propagates if the policy asks for a rethrow, and otherwise
            // null is returned.
            try
            {
                using (NHibernate.ISession session = SessionManager.Instance.OpenSession())
                {
                    IList<PluginData> candidates = session.CreateCriteria(typeof(PluginData))
                        .Add(Restrictions.Eq("Name", pluginName)).List<PluginData>();

                    if (candidates.Count > 0)
                    {
                        PluginData enabledPlugin = null;
                        // The loop stops at the first enabled candidate in query order: for
                        // candidates disabled, enabled A and enabled B, it yields A. When all
                        // candidates are disabled, null is returned with no exception.
                        for (int i = 0; enabledPlugin == null && i < candidates.Count; ++i)
                        {
                            enabledPlugin = candidates[i].Enabled ? candidates[i] : null;
                        }

                        if (enabledPlugin == null)
                            return null;

                        // An unresolvable name gives a null type, which makes CreateInstance
                        // throw; an object that does not implement T becomes null through as and
                        // triggers the exception below.
                        Type pluginType = Type.GetType(enabledPlugin.FullClassName);
                        T pluginInstance = Activator.CreateInstance(pluginType) as T;

                        if (pluginInstance == null)
                            throw new Exception(String.Format("Failed to create plugin instance from type: {0}", pluginName));

                        pluginInstance.SelmevikBillingApi = selmevikBillingApi;

                        return pluginInstance;
                    }
                    else
                    {
                        throw new Exception(String.Format("There is no plugin with name {0}", pluginName));
                    }
                }
            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "SDK Policy"))
                    throw;

                return default(T);
            }
        }

        public static List<T> GetInstances<T>(ISelmevikBillingApi selmevikBillingApi) where T : class, IPlugin
        {
            try
            {
                List<T> plugins = new List<T>();

                using (NHibernate.ISession session = SessionManager.Instance.OpenSession())
                {
                    // Maps each plugin name to the class name to load, filled from enabled plugins
                    // first and then from workflows.
                    Dictionary<String, String> pluginsInfo = new Dictionary<String, String>();

                    IList<PluginData> enabledPlugins = session.CreateCriteria(typeof(PluginData))
                        .Add(Restrictions.Eq("Enabled", true)).List<PluginData>();

                    foreach (PluginData pluginData in enabledPlugins)
                    {
                        // On a duplicate name, whether between plugins or between a plugin and a
                        // workflow, the first entry is kept and later ones are skipped.
                        if (!pluginsInfo.ContainsKey(pluginData.Name))
                            pluginsInfo.Add(pluginData.Name, pluginData.FullClassName);
                    }

                    IList<WorkflowData> customActionWorkflowPlugins = session.CreateCriteria(typeof(WorkflowData))
                        .List<WorkflowData>();

                    foreach (WorkflowData customActionWorkflow in customActionWorkflowPlugins)
                    {
                        // A workflow takes part only if it names a custom action class, and its
                        // Name becomes the instance's Name.
                        if (!String.IsNullOrEmpty(customActionWorkflow.CustomActionFullClassName) && !pluginsInfo.ContainsKey(customActionWorkflow.Name))
                            pluginsInfo.Add(customActionWorkflow.Name, customActionWorkflow.CustomActionFullClassName);
                    }

                    foreach (String name in pluginsInfo.Keys)
                    {
                        Type pluginType = Type.GetType(pluginsInfo[name]);
                        // Unresolvable names are skipped. GetInterfaces lists interfaces only, so
                        // T must be an interface the class implements; a class type passed as T
                        // never matches and the result is empty.
                        if (pluginType != null && pluginType.IsClass && Array.IndexOf(pluginType.GetInterfaces(), typeof(T)) != -1)
                        {
                            T pluginInstance = Activator.CreateInstance(pluginType) as T;
                            if (pluginInstance != null)
                            {
                                pluginInstance.SelmevikBillingApi = selmevikBillingApi;
                                pluginInstance.Name = name;
                                plugins.Add(pluginInstance);
                            }
                        }
                    }
                }   
                return plugins;
            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "SDK Policy"))
                    throw;

                // When the policy does not rethrow, callers get an empty list rather than null.
                return new List<T>();
            }
        }


        public static T GetInstance<T>(String fullClassName) where T : class, IPlugin
        {
            // A null literal binds to the params array itself, so args is null and the
            // parameterless constructor is used.
            return PluginFactory.GetInstance<T>(fullClassName, null);
        }

        public static T GetInstance<T>(String fullClassName, params object[] args) where T : class, IPlugin
        {
            if (string.IsNullOrEmpty(fullClassName))
                return default(T);

            // Failures here are not routed through the exception policy and SelmevikBillingApi
            // stays unset; an unresolvable name makes CreateInstance throw.
            Type pluginType = Type.GetType(fullClassName);
            T pluginInstance = (args != null) ? Activator.CreateInstance(pluginType, args) as T : Activator.CreateInstance(pluginType) as T;

            if (pluginInstance == null)
                throw new Exception(String.Format("Failed to create plugin instance from type: {0}", fullClassName));

            return pluginInstance;
        }
    }
}
