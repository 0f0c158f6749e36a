/*
 * Describes a searchable object with a name, display name, description and enabled flag. Its Id is
 * an int and alone decides equality and hashing. An int hashes to itself, so Id 2 gives 1539 * 2 =
 * 3078.
 */
using System;

namespace Selmevik.Billing.Core.DataLayer.Entities {
    [Serializable]
    public class SearchableObjectData : IDataObject {
        public virtual int Id { get; set; }

        public virtual string Name { get; set; }

        public virtual string DisplayName { get; set; }

        public virtual string Description { get; set; }

        public virtual bool Enabled { get; set; }

        #region Object overrided methods

        public override bool Equals(object obj) {
            if (ReferenceEquals(this, obj))
                return true;

            if (obj == null || obj.GetType() != GetType())
                return false;

            var other = (SearchableObjectData)obj;
            return Id == other.Id;
        }

        public override int GetHashCode() {
            var hash = 57;
            hash = 27*hash*Id.GetHashCode();

            return hash;
        }

        #endregion
    }
}
