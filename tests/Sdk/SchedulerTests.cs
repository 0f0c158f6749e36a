using System;
using System.Linq;
using Moq;
using Selmevik.Billing.Core.DataLayer;
using Selmevik.Billing.Core.DataLayer.Entities;
using Selmevik.Billing.Core.Sdk;
using Selmevik.Billing.Core.Sdk.BusinessObjects;
using Selmevik.Billing.Core.Sdk.Plugins;
using Selmevik.Billing.Core.Sdk.Scheduler;
using Xunit;
using Selmevik.Tests.DataLayer;

namespace Selmevik.Tests.Sdk
{
    /// <summary>
    /// Scheduled tasks found when due, run through their event handler plug-in and saved; the
    /// calendar of weekends and holidays (the holidays lie in 2037, where no other test puts any).
    /// </summary>
    public class SchedulerTests
    {
        /// <summary>
        /// A scheduled event handler as a deployment plugs it in; it keeps the API it ran with.
        /// </summary>
        public class Handler : IScheduledEventHandler
        {
            public static ISelmevikBillingApi RanWith;

            public string Name { get; set; }

            public ISelmevikBillingApi SelmevikBillingApi { get; set; }

            public void HandleEvent()
            {
                RanWith = SelmevikBillingApi;
            }
        }

        private static DateTime StoredNextRunTime(Guid taskId)
        {
            using (var session = SessionManager.Instance.OpenSession())
            {
                return session.Get<ScheduledTaskData>(taskId).NextRunTime;
            }
        }

        [Fact]
        public void DueTaskRunsThroughItsHandlerAndAnExpiredRunIsSkipped()
        {
            TestSupport.Start();
            string name = "sched-" + Guid.NewGuid().ToString("N");
            Database.Save(new PluginData(name, typeof(Handler).AssemblyQualifiedName, true));
            DateTime now = DateTime.Now;
            ScheduledTask due = SchedulerApi.CreateTask(new ScheduledTask { Name = name, NextRunTime = now.AddMinutes(-1), Period = TimeSpan.FromDays(1), ExpiresAfter = TimeSpan.FromHours(1) });
            // Last due two hours ago but valid for one: skipped, and moved to the next period.
            ScheduledTask late = SchedulerApi.CreateTask(new ScheduledTask { Name = name, NextRunTime = now.AddDays(-2).AddHours(-2), Period = TimeSpan.FromDays(1), ExpiresAfter = TimeSpan.FromHours(1) });

            Assert.Equal(new[] { due.Id }, SchedulerApi.GetScheduledTasks().Where(task => task.Name == name).Select(task => task.Id));
            Assert.InRange(StoredNextRunTime(late.Id), now.AddHours(22).AddSeconds(-1), now.AddHours(22).AddSeconds(1));

            var api = new Mock<ISelmevikBillingApi>().Object;
            DateTime dueAt = due.NextRunTime;
            SchedulerApi.RunTask(due, api);
            Assert.Same(api, Handler.RanWith);
            Assert.True(due.Finished);
            Assert.Equal(dueAt.AddDays(1), due.NextRunTime);
            SchedulerApi.UpdateTask(due);
            Assert.Equal(dueAt.AddDays(1), StoredNextRunTime(due.Id));
            Assert.DoesNotContain(SchedulerApi.GetScheduledTasks(), task => task.Name == name);

            // A task that was never created is not updated.
            Assert.Throws<ArgumentException>(() => SchedulerApi.UpdateTask(new ScheduledTask { Id = Guid.NewGuid(), Name = name }));
        }

        [Fact]
        public void DeletedTaskIsNoLongerStoredOrHandedOut()
        {
            TestSupport.Start();
            string name = "sched-" + Guid.NewGuid().ToString("N");
            ScheduledTask task = SchedulerApi.CreateTask(new ScheduledTask { Name = name, RunOnce = true, NextRunTime = DateTime.Now.AddMinutes(-1), Period = TimeSpan.FromDays(1), ExpiresAfter = TimeSpan.FromHours(1) });
            Assert.Contains(SchedulerApi.GetScheduledTasks(), t => t.Id == task.Id);

            SchedulerApi.DeleteTask(task);

            Assert.DoesNotContain(SchedulerApi.GetScheduledTasks(), t => t.Id == task.Id);
            using (var session = SessionManager.Instance.OpenSession())
            {
                Assert.Null(session.Get<ScheduledTaskData>(task.Id));
            }
        }

        [Fact]
        public void WeekendsAndHolidaysAreCountedAndSkipped()
        {
            TestSupport.Start();
            string unique = Guid.NewGuid().ToString("N");
            Func<string, DateTime, DateTime, HolidayData> holiday = (name, start, end) => new HolidayData(name + unique, start, end, null, false);
            Database.Save(
                holiday("midsummer", new DateTime(2037, 6, 15), new DateTime(2037, 6, 19)),
                holiday("july", new DateTime(2037, 7, 1), new DateTime(2037, 7, 3)),
                holiday("bridge", new DateTime(2037, 9, 4), new DateTime(2037, 9, 8)),
                holiday("morning", new DateTime(2037, 10, 12), new DateTime(2037, 10, 12, 8, 0, 0)));

            // Six days from Saturday 6 June hold one weekend.
            Assert.Equal(2, SchedulerApi.GetTotalWeekendDays(new DateTime(2037, 6, 6), new DateTime(2037, 6, 12)));
            Assert.Equal("midsummer" + unique, SchedulerApi.GetHoliday(new DateTime(2037, 6, 17, 12, 0, 0)).Name);
            Assert.Null(SchedulerApi.GetHoliday(new DateTime(2037, 6, 20)));
            Assert.Equal(new[] { "july", "midsummer" }, SchedulerApi.GetHolidays(new DateTime(2037, 6, 1), new DateTime(2037, 7, 2))
                .Where(h => h.Name.EndsWith(unique)).Select(h => h.Name.Replace(unique, "")).OrderBy(n => n));
            // A holiday covering the whole range counts the range; one starting on its first day counts itself.
            Assert.Equal(2, SchedulerApi.GetTotalHolidayDays(new DateTime(2037, 6, 16), new DateTime(2037, 6, 18)));
            Assert.Equal(2, SchedulerApi.GetTotalHolidayDays(new DateTime(2037, 7, 1), new DateTime(2037, 7, 31)));
            // Friday 4 to Tuesday 8 September: Saturday and Sunday.
            Assert.Equal(2, SchedulerApi.GetTotalHolidayOnWeekendDays(new DateTime(2037, 9, 1), new DateTime(2037, 9, 30)));

            // Saturday 10:00 passes the weekend and Monday, a holiday until 08:00, to Tuesday 10:00.
            var task = new ScheduledTask { SkipWeekend = true, SkipHolidays = true };
            Assert.Equal(new DateTime(2037, 10, 13, 10, 0, 0), SchedulerApi.GetNextWorkingDay(task, new DateTime(2037, 10, 10, 10, 0, 0)));
            Assert.Equal(new DateTime(2037, 10, 10, 10, 0, 0), SchedulerApi.GetNextWorkingDay(new ScheduledTask(), new DateTime(2037, 10, 10, 10, 0, 0)));

            // A recurring holiday moves to this year whole: over New Year it ends in the next
            // year, and 29 February is the 28th in a year that is not a leap year.
            int year = DateTime.Now.Year;
            var newYear = new Holiday { StartDate = new DateTime(2020, 12, 31), EndDate = new DateTime(2021, 1, 1), Recurring = true };
            var leapDay = new Holiday { StartDate = new DateTime(2024, 2, 29), EndDate = new DateTime(2024, 2, 29, 23, 0, 0), Recurring = true };
            newYear.RecalculateDates();
            leapDay.RecalculateDates();
            Assert.Equal(new[] { new DateTime(year, 12, 31), new DateTime(year + 1, 1, 1) }, new[] { newYear.StartDate, newYear.EndDate });
            Assert.Equal(new DateTime(year, 2, DateTime.IsLeapYear(year) ? 29 : 28, 23, 0, 0), leapDay.EndDate);
        }
    }
}
