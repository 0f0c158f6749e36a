/*
 * Describes a report: its name, its description, three class-name strings for its data provider,
 * transformer and formatter, the owning Reseller, audit fields and its parameters. The constructor
 * creates only the Parameters list, so other fields keep their defaults. ReportRepository queries
 * this type by Name and by Reseller. Equality and hashing use Id only.
 */
using System;
using System.Collections.Generic;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// ReportData
    /// </summary>
    [Serializable]
    public class ReportData : IDataObject
    {
        public ReportData()
        {
            // Parameters starts empty rather than null, so parameters can be added right away.
            this.Parameters = new List<ReportParameterData>();
        }


        public virtual Guid Id { get; set; }
        public virtual string Name { get; set; }
        public virtual string Description { get; set; }
        public virtual string ReportDataProviderClassName { get; set; }
        public virtual string ReportDataTransformerClassName { get; set; }
        public virtual string ReportFormatterClassName { get; set; }
        /// <summary>
        /// ReportRepository.ListAllReportsByAccount matches this field against the account id it is
        /// given.
        /// </summary>
        public virtual Guid Reseller { get; set; }
        public virtual DateTime LastChangeTime { get; set; }
        public virtual Guid CreatedByAccount { get; set; }
        public virtual Guid UpdatedByAccount { get; set; }
        public virtual IList<ReportParameterData> Parameters { get; set; }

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

            ReportData castObject = (ReportData)obj;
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
