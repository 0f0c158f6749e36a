/*
 * Turns subscriptions, invoices, account ids or orders into scheduled task rows (TasksToRunData),
 * hands out approved rows for execution and changes row status. AddItemsForScheduling picks a
 * builder by item type, and each builder looks up the customer's account through AccountApiProxy.
 * AddTasksToRun then drops candidates that already have a row for the same item and task type, and
 * saves the rest. GetItemIdsForExecution returns item ids of APPROVED rows, oldest
 * LastProcessingTime first, and restamps them so later calls reach other rows. Caught exceptions
 * go to the "SDK Policy" exception policy; when it asks for no rethrow, methods return an empty or
 * zero result.
 */
using Selmevik.Billing.Core.DataLayer;
using Selmevik.Billing.Core.DataLayer.Entities;
using Selmevik.Billing.Core.DataLayer.Repositories;
using Selmevik.Billing.Core.Sdk.Logging;
using Selmevik.Billing.Core.Sdk.BusinessObjects;
using Selmevik.Billing.Core.Sdk.ServiceProxies;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using NHibernate;
using NHibernate.Criterion;
using Selmevik.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Security.Principal;
using System.Threading;

namespace Selmevik.Billing.Core.Sdk.BusinessLogic
{
    /// <summary>
    /// Holds only constants and static methods, so calls share nothing but the database and the
    /// execution context.
    /// </summary>
    public class TasksToRunHelper
    {
        /// <summary>
        /// Item types accepted by AddItemsForScheduling and written to TasksToRunData.ItemType; any
        /// other value selects no builder, so nothing is scheduled.
        /// </summary>
        public const string AccountItemType = "ACCOUNT";
        public const string SubscriptionItemType = "SUBSCRIPTION";
        public const string InvoiceItemType = "INVOICE";
        public const string OrderItemType = "ORDER";

        /// <summary>
        /// Stored as TasksToRunData.TaskType. Together with ItemId, this is the key by which
        /// AddTasksToRun detects existing rows and GetItemIdsForExecution selects rows.
        /// </summary>
        public const string DomainRenewalTaskType = "DOMAIN_RENEWAL";
        public const string DomainRenewalSMSTaskType = "DOMAIN_RENEWAL_SMS";
        public const string DomainTransferTaskType = "DOMAIN_TRANSFER";
        public const string SubscriptionRenewalTaskType = "SUBSCRIPTION_RENEWAL";
        public const string SubscriptionTerminationRenewal1TaskType = "SUBSCRIPTION_TERMINATION_RENEWAL1";
        public const string SubscriptionTerminationRenewal2TaskType = "SUBSCRIPTION_TERMINATION_RENEWAL2";
        public const string SubscriptionTerminationRenewal3TaskType = "SUBSCRIPTION_TERMINATION_RENEWAL3";
        public const string SubscriptionTerminationRenewal4TaskType = "SUBSCRIPTION_TERMINATION_RENEWAL4";
        public const string SubscriptionTerminationRenewal5TaskType = "SUBSCRIPTION_TERMINATION_RENEWAL5";
        
        /// <summary>
        /// New rows start APPROVED or NOT_APPROVED. The first ChangeTasksToRunStatus overload only
        /// moves NOT_APPROVED rows, or APPROVED rows to DELETED. Only APPROVED rows are handed out
        /// for execution.
        /// </summary>
        public const string TaskStatusApproved = "APPROVED";
        public const string TaskStatusNotApproved = "NOT_APPROVED";
        public const string TaskStatusFinished = "FINISHED";
        public const string TaskStatusDeleted = "DELETED";

        #region Task inserting

        /// <summary>
        /// Calls the overload below with forceInsert false, so any existing row for the same item
        /// and task type blocks a new one, whatever its status.
        /// </summary>
        public static void AddItemsForScheduling(List<object> items, string taskType, string itemType, bool autoRenewal)
        {
            AddItemsForScheduling(items, taskType, itemType, autoRenewal, false);
        }

        /// <summary>
        /// items must hold objects matching itemType: Subscription, Invoice, a Guid account id or
        /// Order. A wrong type raises an InvalidCastException inside the builder, which goes to the
        /// exception policy. The inserted count from AddTasksToRun is discarded.
        /// </summary>
        public static void AddItemsForScheduling(List<object> items, string taskType, string itemType, bool autoRenewal, bool forceInsert)
        {
            var logData = new Dictionary<string, object>
            {
                { "ItemsCount", items.Count },
                { "taskType", taskType },
                { "autoRenewal", autoRenewal },
		{ "forceInsert", forceInsert }
            };
            LoggingHelper.LogActionTrail(
                1,
                "Debug",
                "AddItemsForScheduling",
                string.Format(@"Adding {0} items of type {1} for scheduling.", items.Count, taskType),
                string.Empty,
                Thread.CurrentPrincipal.Identity.Name,
                logData
            );

            // autoRenewal true makes new rows eligible for GetItemIdsForExecution at once; false
            // leaves them NOT_APPROVED until a status change approves them.
            string taskStatus = autoRenewal ? TasksToRunHelper.TaskStatusApproved : TasksToRunHelper.TaskStatusNotApproved;
            var forProcessing = new List<TasksToRun>();
            switch (itemType)
            {
                case TasksToRunHelper.SubscriptionItemType:
                    forProcessing = AddSubscriptionsForScheduling(items, taskType, itemType, taskStatus);
                    break;
                case TasksToRunHelper.InvoiceItemType:
                    forProcessing = AddInvoicesForScheduling(items, taskType, itemType, taskStatus);
                    break;
                case TasksToRunHelper.AccountItemType:
                    forProcessing = AddAccountsForScheduling(items, taskType, itemType, taskStatus);
                    break;
                case TasksToRunHelper.OrderItemType:
                    forProcessing = AddOrdersForScheduling(items, taskType, itemType, taskStatus);
                    break;
                // An unknown itemType leaves forProcessing empty, so AddTasksToRun below still
                // opens a session but saves nothing and logs "Added 0 tasks".
                default:
                    break;
            }

            AddTasksToRun(forProcessing, taskType, forceInsert);
        }

        #endregion

        #region Getting task from database

        /// <summary>
        /// tasksCount 0 means no limit, so every approved row of the type is returned.
        /// </summary>
        public static List<Guid> GetItemIdsForExecution(string taskType)
        {
            return GetItemIdsForExecution(taskType, 0);
        }

        /// <summary>
        /// Reading and restamping happen in one transaction, so the returned ids match the rows
        /// whose LastProcessingTime was moved. Example: approved rows A, B and C were last
        /// processed at 08:00, 09:00 and 10:00. With tasksCount 2, the call returns A and B and
        /// sets both to now, so the next call with the same count starts with C.
        /// </summary>
        public static List<Guid> GetItemIdsForExecution(string taskType, int tasksCount)
        {
            var logData = new Dictionary<string, object>
            {
                { "taskType", taskType },
                { "tasksCount", tasksCount }
            };
            LoggingHelper.LogActionTrail(
                1,
                "Debug",
                "GetItemIdsForExecution",
                string.Format(@"Getting items ids for task execution."),
                string.Empty,
                Thread.CurrentPrincipal.Identity.Name,
                logData
            );

            try
            {
                using (ISession session = SessionManager.Instance.OpenSession())
                {
                    using (var transaction = session.BeginTransaction())
                    {
                        var criteria = session.CreateCriteria(typeof(TasksToRunData));
                        criteria.Add(Restrictions.Eq("TaskType", taskType));
                        criteria.Add(Restrictions.Eq("Status", TaskStatusApproved));
                        // Oldest first gives a rotating order, because the loop below moves every
                        // selected row to the back.
                        criteria.AddOrder(NHibernate.Criterion.Order.Asc("LastProcessingTime"));

                        // Zero or negative counts apply no limit.
                        if (tasksCount > 0)
                        {
                            criteria.SetMaxResults(tasksCount);
                        }

                        var selectedTasks = criteria.List<TasksToRunData>();
                        foreach (var task in selectedTasks)
                        {
                            // Stamping happens at hand-out time, before any processing, and that
                            // alone pushes these rows behind unselected ones in the next call's
                            // ordering.
                            task.LastProcessingTime = DateTime.Now;
                            session.Save(task);
                        }

                        // Flush writes the new times before the commit.
                        session.Flush();
                        transaction.Commit();

                        // Returns ItemId, not the task row's own id, so callers get the
                        // subscription, invoice, account or order id the row was built from.
                        return selectedTasks.Select(task => task.ItemId).ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                // When the policy swallows the exception, the method falls through to an empty
                // list, so callers cannot tell a failure from having no approved rows.
                bool rethrow = ExceptionPolicy.HandleException(ex, "SDK Policy");
                if (rethrow)
                {
                    throw;
                }
            }

            return new List<Guid>();
        }

        #endregion

        #region AddingTasksToRun

        /// <summary>
        /// Returns the number of rows actually inserted, or 0 when the exception policy swallows a
        /// failure. collectionOfTasks is changed in place: candidates that match an existing row
        /// are removed from the caller's list.
        /// </summary>
        public static int AddTasksToRun(List<TasksToRun> collectionOfTasks, string taskType, bool forceInsert)
        {
            try
            {
                using (ISession session = SessionManager.Instance.OpenSession())
                {
                    var existingTasks = new List<TasksToRunData>();
                    foreach (var taskToRun in collectionOfTasks)
                    {
                        // Runs one query per candidate, finding existing rows for the candidate's
                        // ItemId and the taskType argument.
                        var criteria = session.CreateCriteria(typeof(TasksToRunData));
                        criteria.Add(Restrictions.Eq("ItemId", taskToRun.ItemId));
                        criteria.Add(Restrictions.Eq("TaskType", taskType));

                        // With forceInsert, an existing row must also have the candidate's status
                        // to count as a match. Example: item X has a NOT_APPROVED row and the
                        // candidate is APPROVED. Without forceInsert the candidate is dropped;
                        // with it, the query finds nothing and a second row for X is inserted.
                        if (forceInsert)
                        {
                            criteria.Add(Restrictions.Eq("Status", taskToRun.Status));
                        }
                        
                        var selectedTasks = criteria.List<TasksToRunData>();
                        existingTasks.AddRange(selectedTasks);
                    }
                    
                    // Matching uses the candidate's own TaskType, which the builders set from the
                    // same taskType. Duplicates within collectionOfTasks itself are not collapsed,
                    // because candidates are only compared with rows already in the database.
                    collectionOfTasks.RemoveAll((tasksToRun) => existingTasks.Any(e => e.ItemId == tasksToRun.ItemId && e.TaskType == tasksToRun.TaskType));
                    // No transaction is begun in this method; the session flushes write the rows.
                    for (int i = 0; i < collectionOfTasks.Count; i++)
                    {
                        var dataObj = collectionOfTasks[i].DataObject;
                        session.Save(dataObj);
                        
                        // i % 50 == 0 holds at i = 0, 50, 100 and so on, so the first save is
                        // flushed alone and then every fiftieth. The flush after the loop writes
                        // the remainder.
                        if (i % 50 == 0)
                        {
                            session.Flush();
                        }
                    }
                    session.Flush();

		    LoggingHelper.LogActionTrail(
			1,
			"Debug",
			"AddTasksToRun",
			String.Format("Added {0} tasks", collectionOfTasks.Count),
			string.Empty,
			Thread.CurrentPrincipal.Identity.Name,
                        new Dictionary<string, object>()
		    );

                    // This count is taken after RemoveAll, so it is the rows saved, not the
                    // candidates received.
                    return collectionOfTasks.Count;
                }
            }
            catch (Exception ex)
            {
                bool rethrow = ExceptionPolicy.HandleException(ex, "SDK Policy");
                if (rethrow)
                {
                    throw;
                }
            }
            return 0;
        }

        #endregion

        #region ChangingStatus

        /// <summary>
        /// Applies newStatus to the allowed rows among those that repo.ListByIds returns for guids,
        /// and returns how many were changed. It joins a transaction the execution context already
        /// has, and commits only one it started itself.
        /// </summary>
        public static int ChangeTasksToRunStatus(Guid[] guids, string newStatus)
        {
            int cnt = 0;

            bool prepared = false;
            bool tranStarted = false;
            NHibernate.ITransaction transaction = null;
            try
            {
                // PrepareContext reports whether this call set up the execution context; only then
                // does the finally block dispose it, so a caller's context is left in place.
                prepared = ExecutionContextHelper.PrepareContext();

                // tranStarted tells whether GetTransaction began a new transaction. When it did
                // not, commit and rollback are left to the outer caller.
                transaction =
                    Selmevik.Common.ExecutionContext.Current.Extension<Selmevik.Billing.Core.DataLayer.DbManager>()
                        .GetTransaction(true, out tranStarted);

                using (var repo = new TaskToRunRepository())
                {
                    var dataTtr = repo.ListByIds(guids);
                    foreach (var ttr in dataTtr)
                    {
                        // && binds tighter than ||, so a row passes if it is NOT_APPROVED, or if
                        // it is APPROVED and newStatus is DELETED. FINISHED and DELETED rows are
                        // never changed, and this overload cannot move an APPROVED row to FINISHED
                        // or back to NOT_APPROVED.
                        if (ttr.Status == TaskStatusNotApproved ||
                            ttr.Status == TaskStatusApproved && newStatus == TaskStatusDeleted)
                        {
                            // The wrapper carries the new status and change time, and
                            // UpdateDataObject(ttr) is called to apply them to the loaded row
                            // before it is saved.
                            var task = new TasksToRun
                             {
                                DataObject = ttr,
                                Status = newStatus,
                                StatusLastChangeTime = DateTime.Now
                             };
                            task.UpdateDataObject(ttr);

                            repo.Save(ttr);
                            cnt++;
                        }
                    }

                    if (transaction != null)
                    {
                        if (tranStarted)
                        {
                            transaction.Commit();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // tranStarted stays false until GetTransaction returns, so a failure in
                // PrepareContext or GetTransaction never reaches transaction.IsActive on a null
                // transaction.
                if (tranStarted && transaction.IsActive)
                {
                    transaction.Rollback();
                }
                bool rethrow = ExceptionPolicy.HandleException(ex, "SDK Policy");
                if (rethrow)
                {
                    throw;
                }
            }
            finally
            {
                if (prepared)
                {
                    Selmevik.Common.ExecutionContext.Current.Dispose();
                }
            }
            return cnt;
        }

        /// <summary>
        /// Unlike the overload above, this one finds rows by item id and task type, and every
        /// matching row gets newStatus whatever its current status, FINISHED and DELETED included.
        /// </summary>
        public static int ChangeTasksToRunStatus(Guid[] guids, string taskType, string newStatus)
        {
            int cnt = 0;

            bool prepared = false;
            bool tranStarted = false;
            NHibernate.ITransaction transaction = null;
            try
            {
                prepared = ExecutionContextHelper.PrepareContext();

                transaction =
                    Selmevik.Common.ExecutionContext.Current.Extension<Selmevik.Billing.Core.DataLayer.DbManager>()
                        .GetTransaction(true, out tranStarted);

                using (var repo = new TaskToRunRepository())
                {
                    var dataTtr = repo.ListByItemIdsAndType(guids, taskType);
                    foreach (var ttr in dataTtr)
                    {
                        var task = new TasksToRun
                        {
                            DataObject = ttr,
                            Status = newStatus,
                            StatusLastChangeTime = DateTime.Now
                        };
                        task.UpdateDataObject(ttr);

                        repo.Save(ttr);
                        cnt++;
                    }

                    if (transaction != null)
                    {
                        if (tranStarted)
                        {
                            transaction.Commit();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (tranStarted && transaction.IsActive)
                {
                    transaction.Rollback();
                }
                bool rethrow = ExceptionPolicy.HandleException(ex, "SDK Policy");
                if (rethrow)
                {
                    throw;
                }
            }
            finally
            {
                if (prepared)
                {
                    Selmevik.Common.ExecutionContext.Current.Dispose();
                }
            }
            return cnt;
        }

        #endregion

        #region Task creating methods.

        /// <summary>
        /// If the exception policy swallows an account-lookup failure, the rows built before it are
        /// returned, and AddItemsForScheduling still saves them.
        /// </summary>
        private static List<TasksToRun> AddSubscriptionsForScheduling(List<object> items, string taskType, string itemType, string status)
        {
            var forProcessing = new List<TasksToRun>();
            try
            {
                var subscriptions = new List<Subscription>();
                // All items are cast before any account lookup, so a single item of the wrong type
                // means no row is built for any of them.
                foreach (var o in items)
                    subscriptions.Add((Subscription)o);

                using (var accountApi = new AccountApiProxy())
                {
                    foreach (var subscription in subscriptions)
                    {
                        // Makes one remote lookup per subscription by CustomerId. Subscriptions
                        // whose lookup returns null are skipped without logging.
                        SelmevikAccountApi.Account account = accountApi.GetAccountById(subscription.CustomerId);
                        if (account != null)
                        {
                            // CustomerFriendlyId comes from the account name and ItemFriendlyId
                            // from the subscription's FriendlyId. Creation, status-change and
                            // processing times all start at the current time.
                            var ttr = new TasksToRun
                            {
                                DataObject = new TasksToRunData
                                {
                                    AccountId = subscription.AccountId,
                                    CustomerId = subscription.CustomerId,
                                    CustomerFriendlyId = account.Name,
                                    ItemType = itemType,
                                    ItemId = subscription.Id,
                                    ItemFriendlyId = subscription.FriendlyId,
                                    Status = status,
                                    TaskType = taskType,
                                    CreatedTime = DateTime.Now,
                                    StatusLastChangeTime = DateTime.Now,
                                    LastProcessingTime = DateTime.Now
                                },
                                FirstName = account.FirstName,
                                LastName = account.LastName,
                                CompanyName = account.CompanyName
                            };

                            forProcessing.Add(ttr);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                bool rethrow = ExceptionPolicy.HandleException(ex, "SDK Policy");
                if (rethrow)
                {
                    throw;
                }
            }
            return forProcessing;
        }

        /// <summary>
        /// Follows the subscription builder's pattern, taking AccountId and CustomerId from the
        /// invoice and using its Number as ItemFriendlyId.
        /// </summary>
        private static List<TasksToRun> AddInvoicesForScheduling(List<object> items, string taskType, string itemType, string status)
        {
            var forProcessing = new List<TasksToRun>();
            try
            {
                var invoices = new List<Selmevik.Billing.Core.Sdk.BusinessObjects.Invoice>();
                foreach (var o in items)
                    invoices.Add((Selmevik.Billing.Core.Sdk.BusinessObjects.Invoice)o);
                    
                using (var accountApi = new AccountApiProxy())
                {
                    foreach (var invoice in invoices)
                    {
                        SelmevikAccountApi.Account account = accountApi.GetAccountById(invoice.CustomerId);
                        if (account != null)
                        {
                            var ttr = new TasksToRun
                            {
                                DataObject = new TasksToRunData
                                {
                                    AccountId = invoice.AccountId,
                                    CustomerId = invoice.CustomerId,
                                    CustomerFriendlyId = account.Name,
                                    ItemType = itemType,
                                    ItemId = invoice.Id,
                                    ItemFriendlyId = invoice.Number,
                                    Status = status,
                                    TaskType = taskType,
                                    CreatedTime = DateTime.Now,
                                    StatusLastChangeTime = DateTime.Now,
                                    LastProcessingTime = DateTime.Now
                                },
                                FirstName = account.FirstName,
                                LastName = account.LastName,
                                CompanyName = account.CompanyName
                            };

                            forProcessing.Add(ttr);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                bool rethrow = ExceptionPolicy.HandleException(ex, "SDK Policy");
                if (rethrow)
                {
                    throw;
                }
            }
            return forProcessing;
        }

        /// <summary>
        /// Items here are plain Guid account ids, not business objects. The looked-up account is
        /// both customer and item: its ParentAccountId becomes AccountId, and its Name serves as
        /// both friendly ids.
        /// </summary>
        private static List<TasksToRun> AddAccountsForScheduling(List<object> items, string taskType, string itemType, string status)
        {
            var forProcessing = new List<TasksToRun>();
            try
            {
                var accountIds = new List<Guid>();
                foreach (var o in items)
                    accountIds.Add((Guid)o);

                using (var accountApi = new AccountApiProxy())
                {
                    foreach (var accountId in accountIds)
                    {
                        SelmevikAccountApi.Account account = accountApi.GetAccountById(accountId);
                        if (account != null)
                        {
                            var ttr = new TasksToRun
                            {
                                DataObject = new TasksToRunData
                                {
                                    AccountId = account.ParentAccountId,
                                    CustomerId = accountId,
                                    CustomerFriendlyId = account.Name,
                                    ItemType = itemType,
                                    ItemId = account.Id,
                                    ItemFriendlyId = account.Name,
                                    Status = status,
                                    TaskType = taskType,
                                    CreatedTime = DateTime.Now,
                                    StatusLastChangeTime = DateTime.Now,
                                    LastProcessingTime = DateTime.Now
                                },
                                FirstName = account.FirstName,
                                LastName = account.LastName,
                                CompanyName = account.CompanyName
                            };

                            forProcessing.Add(ttr);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                bool rethrow = ExceptionPolicy.HandleException(ex, "SDK Policy");
                if (rethrow)
                {
                    throw;
                }
            }
            return forProcessing;
        }

        /// <summary>
        /// Follows the same pattern, except AccountId comes from the order's CreatedByAccountId and
        /// ItemFriendlyId from the order Number.
        /// </summary>
        private static List<TasksToRun> AddOrdersForScheduling(List<object> items, string taskType, string itemType, string status)
        {
            var forProcessing = new List<TasksToRun>();
            try
            {
                var orders = new List<Selmevik.Billing.Core.Sdk.BusinessObjects.Order>();
                foreach (var o in items)
                    orders.Add((Selmevik.Billing.Core.Sdk.BusinessObjects.Order)o);

                using (var accountApi = new AccountApiProxy())
                {
                    foreach (var order in orders)
                    {
                        SelmevikAccountApi.Account account = accountApi.GetAccountById(order.CustomerId);
                        if (account != null)
                        {
                            var ttr = new TasksToRun
                            {
                                DataObject = new TasksToRunData
                                {
                                    AccountId = order.CreatedByAccountId,
                                    CustomerId = order.CustomerId,
                                    CustomerFriendlyId = account.Name,
                                    ItemType = itemType,
                                    ItemId = order.Id,
                                    ItemFriendlyId = order.Number,
                                    Status = status,
                                    TaskType = taskType,
                                    CreatedTime = DateTime.Now,
                                    StatusLastChangeTime = DateTime.Now,
                                    LastProcessingTime = DateTime.Now
                                },
                                FirstName = account.FirstName,
                                LastName = account.LastName,
                                CompanyName = account.CompanyName
                            };

                            forProcessing.Add(ttr);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                bool rethrow = ExceptionPolicy.HandleException(ex, "SDK Policy");
                if (rethrow)
                {
                    throw;
                }
            }
            return forProcessing;
        }

        #endregion
    }
}
