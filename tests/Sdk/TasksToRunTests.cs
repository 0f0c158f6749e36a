/*
 * Checks two parts of subscription scheduling. The first test queues subscriptions as tasks of a
 * task type unique to the run, in an Sdk context. It then checks which item ids are handed out for
 * execution and changes task statuses, first by task id and then by item id. The second test gives
 * ProvisioningScheduler subscriptions with different attempt counts and times since the last
 * attempt. It checks when the scheduler says to process a subscription and when it says to cancel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Selmevik.Billing.Core.DataLayer.Repositories;
using Selmevik.Billing.Core.Sdk.BusinessLogic;
using Selmevik.Billing.Core.Sdk.BusinessObjects;
using Xunit;
using Stored = Selmevik.Billing.Core.Sdk.SelmevikAccountApi;

namespace Selmevik.Tests.Sdk
{
    /// <summary>
    /// Subscriptions queued as tasks to run, handed out when approved, their status changed;
    /// the provisioning retry schedule of the sample configuration (5 attempts; from attempt 1
    /// wait 5 minutes, from attempt 3 wait 60).
    /// </summary>
    public class TasksToRunTests
    {
        [Fact]
        public void ApprovedTasksAreHandedOutAndStatusesChangedByTheRules()
        {
            var accounts = TestSupport.Start();
            // The task type is new on each run, so queries by type only see the tasks this test
            // queues, even though the database keeps rows between runs.
            string taskType = "RENEW-" + Guid.NewGuid().ToString("N");
            var customer = new Stored.Account { Id = Guid.NewGuid(), Name = "queued-" + taskType };
            accounts.Add(customer);
            Func<Guid, Subscription> subscription = customerId => new Subscription { Id = Guid.NewGuid(), CustomerId = customerId, FriendlyId = "sub-" + taskType };
            Subscription renewed = subscription(customer.Id), waiting = subscription(customer.Id), unknown = subscription(Guid.NewGuid());

            TestSupport.InSdkContext(() =>
            {
                // The last argument queues these as approved tasks.
                TasksToRunHelper.AddItemsForScheduling(new List<object> { renewed, unknown }, taskType, TasksToRunHelper.SubscriptionItemType, true);
                // Queued again, now awaiting approval: the existing task blocks the duplicate.
                TasksToRunHelper.AddItemsForScheduling(new List<object> { renewed, waiting }, taskType, TasksToRunHelper.SubscriptionItemType, false);
                // Only the renewed subscription is handed out: the waiting one is not approved and
                // the unknown customer's subscription is expected to leave no task.
                Assert.Equal(new[] { renewed.Id }, TasksToRunHelper.GetItemIdsForExecution(taskType));

                Guid[] taskIds;
                using (var tasks = new TaskToRunRepository())
                {
                    var stored = tasks.ListByItemIdsAndType(new[] { renewed.Id, waiting.Id, unknown.Id }, taskType);
                    // A single distinct customer name across the stored tasks confirms that no
                    // task was stored for the unknown customer.
                    Assert.Equal(customer.Name, stored.Select(task => task.CustomerFriendlyId).Distinct().Single());
                    Assert.Equal(TasksToRunHelper.TaskStatusNotApproved, stored.Single(task => task.ItemId == waiting.Id).Status);
                    taskIds = stored.Select(task => task.Id).ToArray();
                }

                // Only the task awaiting approval may be finished; the approved one stays.
                Assert.Equal(1, TasksToRunHelper.ChangeTasksToRunStatus(taskIds, TasksToRunHelper.TaskStatusFinished));
                Assert.Equal(new[] { renewed.Id }, TasksToRunHelper.GetItemIdsForExecution(taskType, 1));
                // This overload matches tasks by item id and type, not by task id, and deletes
                // both remaining tasks.
                Assert.Equal(2, TasksToRunHelper.ChangeTasksToRunStatus(new[] { renewed.Id, waiting.Id }, taskType, TasksToRunHelper.TaskStatusDeleted));
                Assert.Empty(TasksToRunHelper.GetItemIdsForExecution(taskType));
            });
        }

        [Fact]
        public void ProvisioningIsRetriedByTheConfiguredScheduleAndCancelledAtTheLimit()
        {
            var scheduler = new ProvisioningScheduler();
            bool cancel;
            // Builds a subscription with the given attempt count and last attempt that many
            // minutes ago. The shared cancel variable holds the flag from the latest call.
            Func<int, int, bool> due = (attempts, minutesAgo) => scheduler.ShouldBeProcessed(
                new Subscription { ProvisioningAttempts = attempts, LastProvisioningAttemptTime = DateTime.Now.AddMinutes(-minutesAgo) }, out cancel);

            // A subscription with no attempts is due at once.
            Assert.True(scheduler.ShouldBeProcessed(new Subscription(), out cancel));
            Assert.True(due(1, 30));
            // With 2 attempts made, the wait is already 60 minutes, so 30 minutes is too soon,
            // while 1 attempt needs only 5.
            Assert.False(due(2, 30));
            Assert.False(cancel);
            Assert.True(due(2, 61));
            // At 5 attempts, the limit, the subscription is not processed even after 61 minutes,
            // and cancel is set.
            Assert.False(due(5, 61));
            Assert.True(cancel);
        }
    }
}
