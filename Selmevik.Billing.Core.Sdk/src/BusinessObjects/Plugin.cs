/*
 * Carries a plugin's id, name, class name and enabled flag, and maps them to and from PluginData.
 * Unlike the tax objects, both directions copy Id. Neither the DataObject setter nor
 * UpdateDataObject checks for null, so passing null throws NullReferenceException.
 */
using System;
using Selmevik.Billing.Core.DataLayer.Entities;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    public class Plugin : IBusinessObject<PluginData>
    {
        /// <summary>
        /// All members are virtual so derived types can override them.
        /// </summary>
        public virtual Guid Id { get; set; }
        public virtual string Name { get; set; }
        public virtual string FullClassName { get; set; }
        public virtual bool Enabled { get; set; }

        #region IBusinessObject<PluginData> Members

        public PluginData DataObject
        {
            get
            {
                var p = new PluginData();
                p.Enabled = Enabled;
                p.FullClassName = FullClassName;
                p.Id = Id;
                p.Name = Name;
                return p;
            }
            set
            {
                Id = value.Id;
                Name = value.Name;
                FullClassName = value.FullClassName;
                Enabled = value.Enabled;

            }
        }

        public void UpdateDataObject(PluginData dataObject)
        {
            dataObject.Enabled = Enabled;
            dataObject.FullClassName = FullClassName;
            dataObject.Id = Id;
            dataObject.Name = Name;
        }

        #endregion
    }
}
