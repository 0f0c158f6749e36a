using System;
using System.Collections.Generic;
using System.Linq;
using Selmevik.Billing.Core.Sdk.Authorization;
using Selmevik.Billing.Core.Sdk.BusinessObjects;
using Selmevik.Billing.Core.Sdk.Reporting;
using Selmevik.Billing.Core.DataLayer;
using Selmevik.Billing.Core.DataLayer.Entities;
using Selmevik.Billing.Core.DataLayer.Repositories;
using NHibernate;
using System.Threading;
using System.Data;
using Selmevik.Billing.Core.Sdk.Plugins;

namespace Selmevik.Billing.Core.Sdk.BusinessLogic
{
    /// <summary>
    /// Helper class for accessing and manipulating Report objects.
    /// When you want to manage the Report objects, you can either use the Report
    /// object directly, or you can use this helper class.
    /// </summary>
    public class ReportHelper
    {
        /// <summary>
        /// Lists report settings available to the calling account.
        /// </summary>
        /// <param name="accountId">Calling account identifier</param>
        /// <returns>List of report settings</returns>
        public static List<Report> ListAvailableReportsForAccount(Guid accountId)
        {
            List<Report> reports = new List<Report>();

            using (ReportRepository repository = new ReportRepository())
            {
                IList<ReportData> data = repository.ListAllReportsByAccount(accountId);
                reports.AddRange(data.Select(reportData => new Report { DataObject = reportData }));
            }

            return reports;
        }

        /// <summary>
        /// Saves the Report object to the database.
        /// </summary>
        /// <param name="report">Report to save</param>
        public static Report SaveReport(Report report)
        {
            // This flag records whether this call created the execution context, so only that
            // context is disposed in the finally block.
            bool isContextCreated = false;
            ITransaction transaction = null;
            bool transactionStartedByThisMethod = false;
            try
            {
                isContextCreated = ExecutionContextHelper.PrepareContext();

                // An existing outer transaction is reused; transactionStartedByThisMethod tells
                // whether this call owns it and may commit it.
                transaction = Selmevik.Common.ExecutionContext.Current.Extension<DbManager>().GetTransaction(true, out transactionStartedByThisMethod);

                using (ReportRepository repository = new ReportRepository())
                {
                    // First let's find the existing report to determine creator account
                    ReportData data = repository.GetByName(report.Name);
                    // A new report is stamped with its creator only once; an existing report keeps
                    // its original CreatedByAccount.
                    if (data == null)
                    {
                        data = new ReportData
                        {
                            CreatedByAccount = AuthorizationHelper.GetAccount().Id
                        };
                    }

                    // Field values are copied onto the loaded entity first, and the audit fields
                    // are set after that so the copy cannot overwrite them.
                    report.UpdateDataObject(data);

                    // Now update details
                    data.LastChangeTime = DateTime.Now;
                    data.UpdatedByAccount = AuthorizationHelper.GetAccount().Id;

                    // Save the account object
                    repository.Save(data);

                    if (transaction != null)
                    {
                        // A transaction owned by an outer caller is left for that caller to
                        // commit.
                        if (transactionStartedByThisMethod)
                        {
                            transaction.Commit();
                        }
                    }

                    return new Report { DataObject = data };
                }
            }
            catch (Exception ex)
            {
                if (transaction != null && transactionStartedByThisMethod)
                {
                    if (transaction.IsActive)
                    {
                        transaction.Rollback();
                    }
                    transaction.Dispose();
                }

                // The exception policy decides whether to rethrow; if it does not, the method
                // returns null instead of a report.
                bool shouldRethrow = Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "SDK Policy");
                if (shouldRethrow)
                {
                    throw;
                }

                return null;
            }
            finally
            {
                // The context is disposed even when an exception is thrown, but only if this call
                // created it.
                if (isContextCreated)
                    Selmevik.Common.ExecutionContext.Current.Dispose();
            }
        }

        /// <summary>
        /// Gets report setting by report name.
        /// </summary>
        /// <param name="reportName">Report name</param>
        /// <returns>Report object or null</returns>
        public static Report GetReportByName(String reportName)
        {
            using (ReportRepository repository = new ReportRepository())
            {
                // GetByName may return null; the Report is still built from it, so the caller gets
                // a Report object rather than null.
                ReportData dataObject = repository.GetByName(reportName);

                // The business object that will be returned to the user
                Report report = new Report { DataObject = dataObject };

                return report;
            }
        }

        /// <summary>
        /// Gets report setting by report id.
        /// </summary>
        /// <param name="reportId">Report identifier</param>
        /// <returns>Report object or null</returns>
        public static Report GetReportById(Guid reportId)
        {
            using (ReportRepository repository = new ReportRepository())
            {
                ReportData dataObject = repository.GetById(reportId);

                // The business object that will be returned to the user
                Report report = new Report { DataObject = dataObject };

                return report;
            }
        }

        /// <summary>
        /// Renders report to the output string.
        /// </summary>
        /// <param name="report">Report object</param>
        /// <returns>Report output</returns>
        public static ReportRenderResult RenderReport(Report report)
        {
            ReportRenderResult result = new ReportRenderResult();

            // Load provider
            if (String.IsNullOrEmpty(report.ReportDataProviderClassName))
            {
                throw new ArgumentException("Data provider is not defined.");
            }

            Reporting.IReportDataProvider dataProvider = PluginFactory.GetInstance<Reporting.IReportDataProvider>(
                report.ReportDataProviderClassName,
                new object[] { report.ReportDataProviderParameters });

            if (dataProvider == null)
            {
                throw new ArgumentException(String.Format("Data provider {0} cannot be instantiated.", report.ReportDataProviderClassName));
            }

            // Load formatter
            Reporting.IReportFormatter formatter = PluginFactory.GetInstance<Reporting.IReportFormatter>(
                report.ReportFormatterClassName,
                new object[] { report.ReportFormatterParameters });

            if (formatter == null)
            {
                throw new ArgumentException(String.Format("Report formatter {0} cannot be instantiated.", report.ReportFormatterClassName));
            }

            // Gets data
            DataSet rawData = dataProvider.GetData();

            // A last table with a single row is exposed as output parameters
            if (rawData.Tables.Count > 0)
            {
                DataTable lastTable = rawData.Tables[rawData.Tables.Count - 1];
                // Only a last table with exactly one row is read as output parameters; with zero
                // rows or several rows no parameters are added. The table still stays in the data
                // set.
                if (lastTable.Rows.Count == 1)
                {
                    DataRow row = lastTable.Rows[0];
                    foreach (DataColumn column in lastTable.Columns)
                    {
                        result.OutputParameters.Add(column.ColumnName, row[column]);
                    }
                }
            }

            // The table that would be returned over API if user hits the services directly.
            DataTable formatDataTable = new DataTable("formats");
            formatDataTable.Columns.Add("name", typeof(string));
            formatDataTable.Columns.Add("format", typeof(string));
            DataRow formatDataRow = formatDataTable.NewRow();
            formatDataRow["name"] = "dateFormat";
            // The date pattern follows the current thread culture, so the same report can render
            // differently on servers with different cultures.
            formatDataRow["format"] = Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;
            formatDataTable.Rows.Add(formatDataRow);

            formatDataRow = formatDataTable.NewRow();
            formatDataRow["name"] = "numberFormat";
            formatDataRow["format"] = "#,##0.00";
            formatDataTable.Rows.Add(formatDataRow);

            // The formats table is added after the output parameters are read, so it is never
            // mistaken for the last table; it is then passed to the transformer and the formatter.
            rawData.Tables.Add(formatDataTable);

            // Transforms the data
            System.Xml.XPath.XPathDocument outputData = null;
            if (!String.IsNullOrEmpty(report.ReportDataTransformerClassName))
            {
                Reporting.IReportDataTransformer dataTransformer = PluginFactory.GetInstance<Reporting.IReportDataTransformer>(
                    report.ReportDataTransformerClassName,
                    new object[] { report.ReportDataTransformerParameters });

                outputData = dataTransformer.Transform(rawData);
            }

            // Formats the transformed data if available, otherwise the raw data
            result.Content = outputData != null ? formatter.Format(outputData) : formatter.Format(rawData);
            result.Report = report;

            return result;
        }
    }
}
