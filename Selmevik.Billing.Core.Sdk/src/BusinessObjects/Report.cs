using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;
using Selmevik.Billing.Core.DataLayer.Entities;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    /// <summary>
    /// Reports encapsulate information about data providers, transformers and formatters, and their parameters.
    /// </summary>
    [DataContract]
    public class Report : IBusinessObject<ReportData>
    {
        /// <summary>
        /// Gets or sets the unique report id.
        /// </summary>
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>
        /// Gets or sets the report name.
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the report description.
        /// </summary>
        [DataMember]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the report <see cref="IReportDataProvider">data provider</see> class name.
        /// </summary>
        [DataMember]
        public string ReportDataProviderClassName { get; set; }

        /// <summary>
        /// Gets or sets the report <see cref="IReportDataProvider">data provider</see> parameters.
        /// </summary>
        [DataMember]
        public Dictionary<string, object> ReportDataProviderParameters { get; set; }

        /// <summary>
        /// Gets or sets the report <see cref="IReportDataTransformer">data transformer</see> class name.
        /// </summary>
        [DataMember]
        public string ReportDataTransformerClassName { get; set; }

        /// <summary>
        /// Gets or sets the report <see cref="IReportDataTransformer">data transformer</see> parameters.
        /// </summary>
        [DataMember]
        public Dictionary<string, object> ReportDataTransformerParameters { get; set; }

        /// <summary>
        /// Gets or sets the report <see cref="IReportFormatter">formatter</see> class name.
        /// </summary>
        [DataMember]
        public string ReportFormatterClassName { get; set; }

        /// <summary>
        /// Gets or sets the report <see cref="IReportFormatter">formatter</see> parameters.
        /// </summary>
        [DataMember]
        public Dictionary<string, object> ReportFormatterParameters { get; set; }

        /// <summary>
        /// Gets or sets report parameters used in any of the <see cref="IReportDataProvider">data provider</see>,
        /// <see cref="IReportDataTransformer">data transformer</see> or <see cref="IReportFormatter">formatter</see>.
        /// </summary>
        [DataMember]
        public Dictionary<string, object> ReportParameters { get; set; }

        /// <summary>
        /// Gets or sets the unique id of all reseller using this item.
        /// </summary>
        [DataMember]
        public Guid Reseller { get; set; }

        /// <summary>
        /// Gets or sets last time this item was changed.
        /// </summary>
        [DataMember]
        public DateTime LastChangeTime { get; set; }

        /// <summary>
        /// Gets or sets the unique id of the account which created this item.
        /// </summary>
        [DataMember]
        public Guid CreatedByAccount { get; set; }

        /// <summary>
        /// Gets or sets the unique id of the account which last updated this item.
        /// </summary>
        [DataMember]
        public Guid UpdatedByAccount { get; set; }

        /// <summary>
        /// Gets or sets the associated data object.
        /// </summary>
        public ReportData DataObject
        {
            get
            {
                // Id is not copied into the new record, so the getter always yields a record that
                // has no identity of its own yet; use UpdateDataObject to change a record that
                // already exists.
                var dataObject = new ReportData
                {
                    Name = this.Name,
                    Description = this.Description,
                    ReportDataProviderClassName = this.ReportDataProviderClassName,
                    ReportDataTransformerClassName = this.ReportDataTransformerClassName,
                    ReportFormatterClassName = this.ReportFormatterClassName,
                    Reseller = this.Reseller,
                    LastChangeTime = this.LastChangeTime,
                    CreatedByAccount = this.CreatedByAccount,
                    UpdatedByAccount = this.UpdatedByAccount
                };
                // All four dictionaries go into this single list, and each row keeps its origin in
                // ParameterType, so the setter can split them apart again.
                dataObject.Parameters = new List<ReportParameterData>();

                // The type tags written here must match the case labels in the setter exactly; a
                // tag that matches none of them is dropped when the record is read back.
                this.FillReportDataParameters(dataObject, this.ReportDataProviderParameters, "DataProvider");
                this.FillReportDataParameters(dataObject, this.ReportDataTransformerParameters, "DataTransformer");
                this.FillReportDataParameters(dataObject, this.ReportFormatterParameters, "ReportFormatter");
                this.FillReportDataParameters(dataObject, this.ReportParameters, "ReportParameter");

                return dataObject;
            }

            set
            {
                // A null record leaves this object as it was rather than clearing it.
                if (value == null)
                {
                    return;
                }

                this.Id = value.Id;
                this.Name = value.Name;
                this.Description = value.Description;
                this.ReportDataProviderClassName = value.ReportDataProviderClassName;
                this.ReportDataTransformerClassName = value.ReportDataTransformerClassName;
                this.ReportFormatterClassName = value.ReportFormatterClassName;
                this.Reseller = value.Reseller;
                this.CreatedByAccount = value.CreatedByAccount;
                this.UpdatedByAccount = value.UpdatedByAccount;
                this.LastChangeTime = value.LastChangeTime;
                // The dictionaries are replaced, not merged, so any parameters held before the
                // load are discarded.
                this.ReportDataProviderParameters = new Dictionary<string, object>();
                this.ReportDataTransformerParameters = new Dictionary<string, object>();
                this.ReportFormatterParameters = new Dictionary<string, object>();
                this.ReportParameters = new Dictionary<string, object>();

                if (value.Parameters != null)
                {
                    foreach (var parameter in value.Parameters)
                    {
                        // A row whose ParameterType is unknown is skipped without error.
                        switch (parameter.ParameterType)
                        {
                            case "DataProvider":
                                // Dictionary.Add throws if two rows of the same type share a Name.
                                this.ReportDataProviderParameters.Add(parameter.Name, parameter.Value);
                                break;
                            case "DataTransformer":
                                this.ReportDataTransformerParameters.Add(parameter.Name, parameter.Value);
                                break;
                            case "ReportFormatter":
                                this.ReportFormatterParameters.Add(parameter.Name, parameter.Value);
                                break;
                            case "ReportParameter":
                                this.ReportParameters.Add(parameter.Name, parameter.Value);
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method fills datalayer object with sdk object data.
        /// </summary>
        /// <param name="dataObject">Datalayer object to update.</param>
        public void UpdateDataObject(ReportData dataObject)
        {
            dataObject.Name = this.Name;
            dataObject.Description = this.Description;
            dataObject.ReportDataProviderClassName = this.ReportDataProviderClassName;
            dataObject.ReportDataTransformerClassName = this.ReportDataTransformerClassName;
            dataObject.ReportFormatterClassName = this.ReportFormatterClassName;
            dataObject.Reseller = this.Reseller;
            // CreatedByAccount is left out on purpose of this copy, so the creator of an existing
            // record is never overwritten.
            dataObject.UpdatedByAccount = this.UpdatedByAccount;
            dataObject.LastChangeTime = this.LastChangeTime;

            // Clearing first stops repeated updates from piling up duplicate rows; it assumes
            // Parameters is not null on a loaded record.
            dataObject.Parameters.Clear();

            this.FillReportDataParameters(dataObject, this.ReportDataProviderParameters, "DataProvider");
            this.FillReportDataParameters(dataObject, this.ReportDataTransformerParameters, "DataTransformer");
            this.FillReportDataParameters(dataObject, this.ReportFormatterParameters, "ReportFormatter");
            this.FillReportDataParameters(dataObject, this.ReportParameters, "ReportParameter");
        }

        /// <summary>
        /// A null dictionary adds nothing, so a report without one kind of parameter still saves.
        /// </summary>
        private void FillReportDataParameters(ReportData reportData, Dictionary<string, object> reportParameters, string parameterType)
        {
            if (reportParameters != null)
            {
                foreach (var parameter in reportParameters)
                {
                    // The value is converted to its invariant-culture string form, so a non-string value
                    // such as a boxed number is stored as text; a null value stays null.
                    var parameterData = new ReportParameterData { Name = parameter.Key, Value = parameter.Value == null ? null : Convert.ToString(parameter.Value, CultureInfo.InvariantCulture), Report = reportData, ParameterType = parameterType };
                    reportData.Parameters.Add(parameterData);
                }
            }
        }
    }
}
