/*
 * Holds one named, typed parameter value of a report, with a reference back to the owning
 * ReportData. It has no constructor, so every field starts at its default. Equality and hashing
 * rely on Id alone, with an exact runtime-type check.
 */
using System;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    [Serializable]
    public class ReportParameterData : IDataObject
    {
        public virtual Guid Id { get; set; }
        public virtual string Name { get; set; }
        public virtual string Value { get; set; }
        public virtual string ParameterType { get; set; }
        public virtual ReportData Report { get; set; }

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

            ReportParameterData castObject = (ReportParameterData)obj;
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
