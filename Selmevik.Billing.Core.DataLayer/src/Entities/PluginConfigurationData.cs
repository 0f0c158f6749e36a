/*
 * Holds one key/value setting for a plugin, scoped by a Reseller id. Id has a private setter that
 * nothing in this class assigns, so callers cannot set it. Equality and hashing use Id only, with
 * an exact runtime-type check.
 */
using System;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// PluginConfigurationData
    /// </summary>
    [Serializable]
    public class PluginConfigurationData : IDataObject
    {
        public virtual Guid Id { get; private set; }
        public virtual Guid Reseller { get; set; }
        public virtual PluginData Plugin { get; set; }
        public virtual string Key { get; set; }
        public virtual string Value { get; set; }

        /// <summary>
        /// Sets Key and Value to empty strings; Reseller, Plugin and Id stay at their defaults.
        /// </summary>
        public PluginConfigurationData()
            : this(string.Empty, string.Empty)
        {
        }

        public PluginConfigurationData(string key, string value)
        {
            this.Key = key;
            // Key and Value are stored as given, null included.
            this.Value = value;
        }

        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }

            if (obj == null || obj.GetType() != this.GetType())
            {
                return false;
            }

            PluginConfigurationData castObject = (PluginConfigurationData)obj;
            return (this.Id == castObject.Id);
        }

        public override int GetHashCode()
        {
            int hashCode = 57;
            hashCode = 27 * hashCode * this.Id.GetHashCode();
            return hashCode;
        }
    }
}
