/*
 * Holds one process-wide Unity dependency container, built when the class is first used and
 * configured from the "defaultContainer" entry of the application's "unity" configuration section.
 * Callers reach it through Instance.UnityContainer.
 */
using System;
using System.Configuration;


namespace Selmevik.Billing.Core.Sdk
{
    using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
    using Unity;
    using Unity.Configuration;
    using Selmevik.Billing.Core.Sdk.Plugins;

    public sealed class ClassContainer
    {
        #region singleton implementation

        /// <summary>
        /// The static initializer creates this once per application domain, before Instance is
        /// first read.
        /// </summary>
        private static readonly ClassContainer instance = new ClassContainer();

        private ClassContainer()
        {
            try
            {
               UnityContainer = new UnityContainer();
                       
                var unitySection = ConfigurationManager.GetSection("unity") as UnityConfigurationSection;
                // If the "unity" section is absent or is not a UnityConfigurationSection,
                // unitySection is null and the resulting exception goes to the catch block.
                unitySection.Containers["defaultContainer"].Configure(UnityContainer);
                
            }
            catch (Exception ex)
            {
                // Log exception if possible
                bool rethrow = ExceptionPolicy.HandleException(ex, "SDK Policy");

                // When the "SDK Policy" handler returns false, construction completes and
                // UnityContainer keeps whatever was assigned above. That may be a partly
                // configured container, or null if creating it failed.
                if (rethrow)
                {
                    throw;
                }
            }
        }

        public static ClassContainer Instance
        {
            get
            {
                return instance;
            }
        }

        #endregion

        public Unity.IUnityContainer UnityContainer
        {
            get;
            private set;
        }

    }
}
