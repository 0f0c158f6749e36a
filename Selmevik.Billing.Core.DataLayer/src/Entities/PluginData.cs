/*
 * Names a plugin, holds a full class name string, and records whether the plugin is enabled.
 * Instances compare equal when their Ids match and their runtime types are identical. The hash is
 * 1539 times the Id hash, so equal objects hash alike.
 */
using System;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// PluginData
    /// </summary>
    [Serializable]
    public class PluginData : IDataObject
    {
        /// <summary>
        /// New plugins default to disabled, with an empty name and class name.
        /// </summary>
        public PluginData()
            : this(string.Empty, string.Empty, false)
        {
        }
        
        public PluginData(string name, string fullClassName, bool enabled)
        {
            this.Name = name;
            this.FullClassName = fullClassName; 
            this.Enabled = enabled;
        }

        public virtual Guid Id { get; set; }
        public virtual string Name { get; set; }
        public virtual string FullClassName { get; set; }
        public virtual bool Enabled { get; set; }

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

            PluginData castObject = (PluginData)obj;
            return (castObject != null && this.Id == castObject.Id);
        }

        public override int GetHashCode()
        {
            int hashCode = 57;
            hashCode = 27 * hashCode * this.Id.GetHashCode();
            return hashCode;
        }
    }
}
