namespace Selmevik.Billing.Core.Sdk.BusinessLogic
{
    using System;
    using System.Collections.Generic;
    using Selmevik.Billing.Core.DataLayer;
    using Selmevik.Billing.Core.DataLayer.Entities;
    using Selmevik.Billing.Core.DataLayer.Repositories;
    using Selmevik.Billing.Core.Sdk.BusinessObjects;
    using Selmevik.Common;
    using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
    using SelmevikAccountApi = Selmevik.Billing.Core.Sdk.SelmevikAccountApi;

    /// <summary>
    /// Helper class for the manipulating the UsageLogs.
    /// </summary>
    public class UsageLogHelper
    {
        /// <summary>
        /// Adds new usage logs to the database.
        /// </summary>
        /// <param name="logEntries">List of usage log entries.</param>
        /// <returns>List of the created usage logs.</returns>
        public static IList<UsageLog> AddUsageLogs(IList<UsageLogEntry> logEntries)
        {
            var logs = new List<UsageLog>();

            if (logEntries == null || logEntries.Count == 0)
            {
                return logs;
            }

            bool createdContext = false;
            bool needCommit = false;
            NHibernate.ITransaction transaction = null;

            try
            {
                createdContext = ExecutionContextHelper.PrepareContext();

                // Reuses an open transaction when there is one; needCommit tells whether this call
                // owns it and must commit.
                transaction =
                    ExecutionContext.Current.Extension<DbManager>()
                    .GetTransaction(true, out needCommit);

                using (var logRepository = new UsageLogRepository())
                {
                    foreach (var logEntry in logEntries)
                    {
                        // Entries whose account or counter type cannot be found come back null and
                        // are skipped without error.
                        var log = ConvertLogEntry(logEntry);

                        if (log != null)
                        {
                            // Duplicate check: an existing log for the same customer, counter,
                            // article number, start and end time means the entry is dropped, so
                            // repeated submissions are not stored twice.
                            var matchingLog =
                                logRepository.GetByCustomerAndCounterAndTime(
                                    log.CustomerId,
                                    log.CounterType.CounterId,
                                    logEntry.ArticleNumber,
                                    log.StartTime,
                                    log.EndTime);

                            if (matchingLog == null)
                            {
                                var logDataObject = log.DataObject;
                                // The built data object may not carry the counter type's database
                                // id, so it is set here before saving to link the right row.
                                logDataObject.CounterType.Id = log.CounterType.Id;

                                logRepository.Save(logDataObject);

                                // The returned list holds only newly saved logs, not duplicates or
                                // skipped entries.
                                logs.Add(new UsageLog { DataObject = logDataObject });
                            }
                        }
                    }

                    // A transaction started by an outer caller is left for that caller to commit.
                    if (transaction != null)
                    {
                        if (needCommit)
                        {
                            transaction.Commit();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (needCommit && transaction.IsActive)
                {
                    transaction.Rollback();
                }

                // When the policy swallows the error, an empty list is returned and
                // nothing is committed here.
                bool rethrow = ExceptionPolicy.HandleException(ex, "SDK Policy");

                if (rethrow)
                {
                    throw;
                }

                logs.Clear();
            }
            finally
            {
                // The execution context is disposed only when this call created it, so an outer
                // caller's context stays alive.
                if (createdContext)
                {
                    ExecutionContext.Current.Dispose();
                }
            }

            return logs;
        }

        /// <summary>
        /// Lists all usage logs for the given customer and time period.
        /// </summary>
        /// <param name="customer">Customer for whom the usage logs will be listed.</param>
        /// <param name="startTime">Period start time. (Inclusive in the result)</param>
        /// <param name="endTime">Period end time. (Inclusive in the result)</param>
        /// <returns>List of usage logs for the specified parameters.</returns>
        public static IList<UsageLog> ListByCustomerAndTime(SelmevikAccountApi.Account customer, DateTime startTime, DateTime endTime)
        {
            var logs = new List<UsageLog>();

            using (var logRepository = new UsageLogRepository())
            {
                // The filter limits item data to the customer's default language; it must be
                // enabled before the query runs.
                logRepository.EnableFilter("ItemFilter")
                    .SetParameter("LanguageId", customer.DefaultLanguageId);

                var logDataObjects = logRepository.ListByCustomerAndTime(customer.Id, startTime, endTime);

                if (logDataObjects != null && logDataObjects.Count > 0)
                {
                    foreach (var logDataObject in logDataObjects)
                    {
                        var log = new UsageLog { DataObject = logDataObject };
                        // The counter type's item is wrapped here separately so callers can read
                        // it from the business object.
                        log.CounterType.Item = new Item { DataObject = logDataObject.CounterType.Item };
                        logs.Add(log);
                    }
                }
            }

            return logs;
        }

        /// <summary>
        /// Lists ids of all customers that have created usage logs in the specifed time period.
        /// </summary>
        /// <param name="startTime">Period start time. (Inclusive in the result)</param>
        /// <param name="endTime">Period end time. (Inclusive in the result)</param>
        /// <returns>List of customer ids.</returns>
        public static IList<Guid> ListCustomersWithLogsByTime(DateTime startTime, DateTime endTime)
        {
            using (var logRepository = new UsageLogRepository())
            {
                return logRepository.ListCustomersWithLogsByTime(startTime, endTime);
            }
        }

        /// <summary>
        /// Converts <see cref="UsageLogEntry"/> to <see cref="UsageLog"/>.
        /// </summary>
        /// <param name="logEntry">Usage log entry.</param>
        /// <returns>Usage log created from the entry.</returns>
        private static UsageLog ConvertLogEntry(UsageLogEntry logEntry)
        {
            UsageLog log = null;

            var customer = AccountsHelper.GetAccount(logEntry.AccountId);

            if (customer != null)
            {
                // The counter type is looked up in the customer's default language, so the
                // customer must be resolved first.
                var counterType = CounterTypeHelper.GetByCounterIdAndArticleNumber(logEntry.CounterId, logEntry.ArticleNumber, customer.DefaultLanguageId);

                if (counterType != null)
                {
                    log = new UsageLog()
                    {
                        CustomerId = customer.Id,
                        CounterType = counterType,
                        StartTime = logEntry.StartTime,
                        EndTime = logEntry.EndTime,
                        CounterValue = logEntry.CounterValue
                    };
                }
            }

            return log;
        }
    }
}
