/*
 * Stores a workflow definition: its name, description, a locator string, class names for a custom
 * action and its properties, a type category, a list of account item mappings, and creation and
 * change times. Constructors chain to the four-argument one; the parameterless NHibernate one uses
 * empty strings and DateTime.Now for both times. Equality needs both Id and CreatedTime to match.
 */
using System;
using System.Collections.Generic;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    [Serializable]
    public class WorkflowData : IDataObject
    {
        public WorkflowData() : this(string.Empty, string.Empty, DateTime.Now, DateTime.Now)
        {
            // NHibernate constructor
        }

        public WorkflowData(string name, string description, DateTime createdtime, DateTime lastchangetime)
        {
            Name = name;
            Description = description;
            CreatedTime = createdtime;
            LastChangeTime = lastchangetime;
        }

        public WorkflowData(string name, string description, DateTime createdtime)
            : this(name, description, createdtime, DateTime.Now)
        {
            // Constructor
        }

        public virtual Guid Id { get; private set; }

        public virtual string Name { get; set; }

        public virtual string Description { get; set; }

        public virtual DateTime CreatedTime { get; set; }

        public virtual DateTime LastChangeTime { get; set; }

        public virtual string Locator { get; set; }

        public virtual string CustomActionFullClassName { get; set; }

        public virtual string PropertiesFullClassName { get; set; }

        public virtual WorkflowTypeCatData Type { get; set; }
        public virtual IList<WorkflowAccountItemMapData> AccountItemMaps { get; set; }  

        #region Object overrided methods

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
                return true;

            if (obj == null || obj.GetType() != GetType())
                return false;

            var other = (WorkflowData)obj;
            // Hashing uses Id only. Objects equal here always share an Id, so they get equal
            // hashes, while same-Id objects with different CreatedTime merely collide.
            return Id == other.Id && CreatedTime == other.CreatedTime;
        }

        public override int GetHashCode()
        {
            var hash = 57;
            hash = (27 * hash) * Id.GetHashCode();

            return hash;
        }
        #endregion
    }
}
