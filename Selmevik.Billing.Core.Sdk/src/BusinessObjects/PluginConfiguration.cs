using System;
using System.Runtime.Serialization;
using Selmevik.Billing.Core.DataLayer.Entities;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    /// <summary>
    /// Object that holds key/value pair, it enables plugins to store their own data.
    /// </summary>
    [DataContract]
    public class PluginConfiguration : IBusinessObject<PluginConfigurationData>
    {
        /// <summary>
        /// Gets Id.
        /// </summary>
        [DataMember]
        public Guid Id { get; private set; }

        /// <summary>
        /// Gets or sets the reseller id.
        /// </summary>
        [DataMember]
        public Guid ResellerId { get; set; }

        /// <summary>
        /// Gets or sets the plugin name.
        /// </summary>
        [DataMember]
        public string PluginName { get; set; }

        /// <summary>
        /// Gets or sets Key.
        /// </summary>
        [DataMember]
        public string Key { get; set; }

        /// <summary>
        /// Gets or sets Value.
        /// </summary>
        [DataMember]
        public string Value { get; set; }

        /// <summary>
        /// Gets or sets the associated data object
        /// </summary>
        public PluginConfigurationData DataObject
        {
            get
            {
                // Only Key and Value are passed on; the plugin and the reseller must be set on the
                // record by whoever saves it.
                return new PluginConfigurationData(this.Key, this.Value);
            }

            set
            {
                if (value == null)
                {
                    return;
                }

                this.Id = value.Id;
                this.Key = value.Key;
                this.Value = value.Value;
                // This requires the record to have a Plugin, since otherwise it throws
                // NullReferenceException.
                this.PluginName = value.Plugin.Name;
                this.ResellerId = value.Reseller;
            }
        }

        /// <summary>
        /// This method fills datalayer object with sdk object data.
        /// </summary>
        /// <param name="dataObject">Datalayer object to update.</param>
        public void UpdateDataObject(PluginConfigurationData dataObject)
        {
            if (dataObject == null)
            {
                return;
            }

            // PluginName and ResellerId are never written back, so an existing setting cannot be
            // moved to another plugin or reseller.
            dataObject.Key = this.Key;
            dataObject.Value = this.Value;
        }
    }
}
