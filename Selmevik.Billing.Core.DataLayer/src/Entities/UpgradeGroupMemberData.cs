/*
 * Places an item, by its Guid, in an upgrade group at a numeric upgrade level, with four upgrade
 * and downgrade flags. The parameterless constructor sets nothing, so all flags start false,
 * UpgradeLevel at 0 and Group as null. Equality and hashing rely on Id alone.
 */
using System;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    [Serializable]
    public class UpgradeGroupMemberData : IDataObject
    {
        public UpgradeGroupMemberData()
        {
            // NHibernate constructor
        }

        public virtual Guid Id { get; set; }

        public virtual UpgradeGroupData Group { get; set; }

        public virtual Guid ItemId { get; set; }

        public virtual int UpgradeLevel { get; set; }

        public virtual bool Upgradeable { get; set; }

        public virtual bool Downgradeable { get; set; }

        public virtual bool DowngradeableFrom { get; set; }

        public virtual bool UpgradeableFrom { get; set; }

        #region Object overrided methods

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
                return true;

            if (obj == null || obj.GetType() != GetType())
                return false;

            var other = (UpgradeGroupMemberData)obj;
            return Id == other.Id;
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
