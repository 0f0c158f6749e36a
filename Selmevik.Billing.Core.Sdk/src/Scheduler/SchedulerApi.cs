/*
 * Finds, runs and maintains scheduled tasks stored through NHibernate, and supplies the holiday
 * and weekend date arithmetic used to place their run times. GetScheduledTasks picks due tasks and
 * pushes missed ones forward, RunTask runs one through a named plugin and advances its schedule in
 * memory, and CreateTask, UpdateTask and DeleteTask write to storage, each in its own session.
 * GetNextWorkingDay moves a time past weekends and holidays using GetHoliday, and the day-count
 * helpers build on GetHolidays and GetTotalWeekendDays. Failures in the task methods pass through
 * the "SDK Policy" exception policy, which decides between rethrowing and a null or silent return.
 */
namespace Selmevik.Billing.Core.Sdk.Scheduler
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using Selmevik.Billing.Core.DataLayer;
    using Selmevik.Billing.Core.DataLayer.Entities;
    using Selmevik.Billing.Core.Sdk.BusinessObjects;
    using Selmevik.Billing.Core.Sdk.Logging;
    using Selmevik.Billing.Core.Sdk.Plugins;

    using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

    using NHibernate.Criterion;
    using Order = NHibernate.Criterion.Order;

    public class SchedulerApi
    {
        public static List<Selmevik.Billing.Core.Sdk.BusinessObjects.ScheduledTask> GetScheduledTasks()
        {
            var list = new List<Selmevik.Billing.Core.Sdk.BusinessObjects.ScheduledTask>();

            try
            {
                using (var session = SessionManager.Instance.OpenSession())
                {
                    // Only tasks whose NextRunTime has already passed are loaded, earliest first,
                    // and among equal times the one with the longest ExpiresAfter comes first.
                    var criteria = session.CreateCriteria(typeof(ScheduledTaskData))
                        .Add(Restrictions.Le("NextRunTime", DateTime.Now))
                        .AddOrder(Order.Asc("NextRunTime"))
                        .AddOrder(Order.Desc("ExpiresAfter"));
                    
                    var tasks = criteria.List<ScheduledTaskData>();

                    foreach (ScheduledTaskData task in tasks)
                    {
                        // Catches up by whole periods to the latest slot not in the future:
                        // NextRunTime 08:00, Period 1h, now 10:30 gives 09:00, then 10:00, and
                        // stops because 11:00 is not before 10:30.
                        while (task.NextRunTime + task.Period < DateTime.Now)
                            task.NextRunTime = task.NextRunTime + task.Period;

                        // A task is due while its current slot plus ExpiresAfter has not passed;
                        // with ExpiresAfter 1h the 10:00 slot stays due until 11:00. Otherwise the
                        // slot is missed: the task moves to the next working slot, is saved and is
                        // not returned.
                        if (task.NextRunTime + task.ExpiresAfter >= DateTime.Now)
                        {
                            list.Add(new ScheduledTask { DataObject = task });
                        }
                        else
                        {
                            DateTime nextRunTime = task.NextRunTime + task.Period;
                            ScheduledTask scheduledTask = new ScheduledTask { DataObject = task };
                            task.NextRunTime = GetNextWorkingDay(scheduledTask, nextRunTime);
                            session.SaveOrUpdate(task);
                        }
                    }

                    // Flush writes the changed NextRunTime of the loaded tasks, returned and
                    // postponed alike, since the session tracks every entity it loaded.
                    session.Flush();
                }
            }
            catch (Exception ex)
            {
                bool rethrow = ExceptionPolicy.HandleException(ex, "SDK Policy");
                if (rethrow)
                {
                    throw;
                }
                // A null return means the policy swallowed the error, so callers get no list at
                // all in that case.
                return null;
            }

            LoggingHelper.LogActionTrail(
                1,
                "Debug",
                "GetScheduledTasks",
                String.Format("Got {0} scheduled tasks for execution.", list.Count),
                String.Empty,
                Thread.CurrentPrincipal.Identity.Name,
                new Dictionary<string, object>());

            return list;
        }

        public static void RunTask(ScheduledTask task, ISelmevikBillingApi selmevikBillingApi)
        {
            try
            {
                LoggingHelper.LogActionTrail(
                    1,
                    "Debug",
                    "RunTask",
                    String.Format("Running task {0}.", task.Name),
                    String.Empty,
                    Thread.CurrentPrincipal.Identity.Name,
                    new Dictionary<string, object>() { { "ScheduledTask", task } });

                // The task's Name selects the plugin through PluginFactory.
                IScheduledEventHandler handler = PluginFactory.GetPluginByName<IScheduledEventHandler>(task.Name, selmevikBillingApi);

                handler.HandleEvent();

                // These updates run only after HandleEvent returns, so a failing handler leaves
                // the schedule unchanged; they alter only the passed object, and storing them
                // takes a call such as UpdateTask.
                task.LastRunTime = DateTime.Now;
                task.NextRunTime = GetNextWorkingDay(task, task.NextRunTime + task.Period);
                task.Finished = true;
            }
            catch (Exception ex)
            {
                bool rethrow = ExceptionPolicy.HandleException(ex, "SDK Policy");
                if (rethrow)
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// Creates the task.
        /// </summary>
        /// <param name="task">The task.</param>
        /// <returns></returns>
        public static ScheduledTask CreateTask(ScheduledTask task)
        {
            ScheduledTaskData scheduledTaskData;

            try
            {
                using (var session = SessionManager.Instance.OpenSession())
                {
                    // Get returns null when no row has this Id, so any result here means a
                    // duplicate.
                    scheduledTaskData = session.Get<ScheduledTaskData>(task.Id);
                    if (scheduledTaskData != null)
                        throw new ArgumentException(String.Format("There is already a task with the id {0}", task.Id));

                    scheduledTaskData = task.DataObject;
                    session.Save(scheduledTaskData);
                    session.Flush();

                    return new ScheduledTask { DataObject = scheduledTaskData };
                }
            }
            catch (Exception ex)
            {
                bool rethrow = ExceptionPolicy.HandleException(ex, "SDK Policy");
                if (rethrow)
                {
                    throw;
                }
                return null;
            }
        }

        public static ScheduledTask UpdateTask(ScheduledTask task)
        {
            ScheduledTaskData scheduledTaskData;

            try
            {
                using (var session = SessionManager.Instance.OpenSession())
                {
                    scheduledTaskData = session.Get<ScheduledTaskData>(task.Id);
                    if (scheduledTaskData == null)
                        throw new ArgumentException(String.Format("Failed to get task with id {0}", task.Id));

                    // Values are copied onto the entity loaded in this session, so the stored row
                    // is changed rather than a second one created.
                    task.UpdateDataObject(scheduledTaskData);
                    session.Save(scheduledTaskData);
                    session.Flush();

                    LoggingHelper.LogActionTrail(
                              1,
                              "Debug",
                              "UpdateTask",
                              String.Format("Task is updated with Id: {0}", task.Id),
                              String.Empty,
                              Thread.CurrentPrincipal.Identity.Name,
                              new Dictionary<string, object>());

                    return new ScheduledTask { DataObject = scheduledTaskData };
                }
            }
            catch (Exception ex)
            {
                bool rethrow = ExceptionPolicy.HandleException(ex, "SDK Policy");
                if (rethrow)
                {
                    throw;
                }
                return null;
            }
        }

        public static void DeleteTask(ScheduledTask task)
        {
            try
            {
                using (var session = SessionManager.Instance.OpenSession())
                {
                    ScheduledTaskData scheduledTaskData = session.Get<ScheduledTaskData>(task.Id);
                    if (scheduledTaskData == null)
                        throw new ArgumentException(String.Format("Failed to get task with id {0}", task.Id));

                    session.Delete(scheduledTaskData);
                    session.Flush();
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
        }

        /// <summary>
        /// Recursion repeats both checks after each move, so a holiday ending on a Friday still
        /// skips the weekend after it. With SkipWeekend, Saturday 06:00 becomes Sunday 06:00, then
        /// Monday 06:00; the time of day is kept throughout.
        /// </summary>
        public static DateTime GetNextWorkingDay(ScheduledTask task, DateTime runTime)
        {
            DateTime nextRunTime = runTime;

            if (task.SkipWeekend && (nextRunTime.DayOfWeek == DayOfWeek.Saturday || nextRunTime.DayOfWeek == DayOfWeek.Sunday))
            {
                nextRunTime = GetNextWorkingDay(task, nextRunTime.AddDays(1.0));
            }
            if (task.SkipHolidays)
            {
                Holiday holiday = GetHoliday(nextRunTime);
                if (holiday != null)
                {
                    // Steps a day at a time until the date is past the holiday's EndDate, then
                    // rechecks for weekends and further holidays.
                    while (nextRunTime.Date <= holiday.EndDate)
                    {
                        nextRunTime = nextRunTime.AddDays(1.0);
                    }

                    nextRunTime = GetNextWorkingDay(task, nextRunTime);
                }
            }

            return nextRunTime;
        }

        /// <summary>
        /// Loads every holiday on each call, recalculates its dates and returns the first whose
        /// StartDate to EndDate range, both ends included, contains the day of date; null when none
        /// does.
        /// </summary>
        public static Holiday GetHoliday(DateTime date)
        {
            using (var session = SessionManager.Instance.OpenSession())
            {
                var list = session.CreateCriteria<HolidayData>().List<HolidayData>();

                foreach (Holiday holiday in list.Select(holidayData => new Holiday { DataObject = holidayData }))
                {
                    holiday.RecalculateDates();
                    if (date.Date >= holiday.StartDate && date.Date <= holiday.EndDate)
                    {
                        return holiday;
                    }
                }
            }

            return null;
        }

        public static List<Holiday> GetHolidays(DateTime startDate, DateTime endDate)
        {
            List<Holiday> holidays = new List<Holiday>();

            using (var session = SessionManager.Instance.OpenSession())
            {
                var list = session.CreateCriteria<HolidayData>().List<HolidayData>();

                foreach (Holiday holiday in list.Select(holidayData => new Holiday { DataObject = holidayData }))
                {
                    holiday.RecalculateDates();
                    // Overlap is tested strictly, so a holiday ending exactly at startDate or
                    // starting exactly at endDate is left out.
                    if (holiday.StartDate < endDate && holiday.EndDate > startDate)
                    {
                        holidays.Add(holiday);
                    }
                }
            }
            return holidays;
        }

        public static int GetTotalHolidayDays(DateTime startDate, DateTime endDate)
        {
            int holidayDays = 0;
            var holidays = GetHolidays(startDate, endDate);
            foreach (var holiday in holidays)
            {
                // A holiday inside the range counts EndDate minus StartDate; one starting before
                // it counts from startDate to the earlier of its EndDate and endDate; any other
                // counts from its StartDate to endDate. For a range of days 1 to 10, a holiday
                // from day 8 to day 12 falls to the last case and adds 2. The int cast drops
                // fractional days.
                if (holiday.StartDate >= startDate && holiday.EndDate < endDate)
                {
                    holidayDays += (int)(holiday.EndDate - holiday.StartDate).TotalDays;
                }
                else if (holiday.StartDate < startDate && holiday.EndDate > startDate)
                {
                    holidayDays += (int)((holiday.EndDate < endDate ? holiday.EndDate : endDate) - startDate).TotalDays;
                }
                else
                {
                    holidayDays += (int)(endDate - holiday.StartDate).TotalDays;
                }
            }

            return holidayDays;
        }

        public static int GetTotalHolidayOnWeekendDays(DateTime startDate, DateTime endDate)
        {
            int holidayDays = 0;
            var holidays = GetHolidays(startDate, endDate);
            foreach (var holiday in holidays)
            {
                // Each holiday is clipped to the range before its weekend days are counted.
                holidayDays += GetTotalWeekendDays(
                    holiday.StartDate > startDate ? holiday.StartDate : startDate, 
                    holiday.EndDate < endDate ? holiday.EndDate : endDate);
            }

            return holidayDays;
        }

        /// <summary>
        /// Counts two weekend days per whole week, then checks the leftover days one by one.
        /// For 10 days: 10/7*2 = 2, plus the check of the 3 leftover days starting at startDate.
        /// </summary>
        public static int GetTotalWeekendDays(DateTime startDate, DateTime endDate)
        {
            // The count covers days from startDate up to but not including the end day: Friday to
            // the next Monday gives 3 days, no whole week, and the leftover Friday, Saturday and
            // Sunday add 2.
            int days = (int)Math.Abs((endDate - startDate).TotalDays);
            int remainder = days % 7;
            int weekends = days / 7 * 2;

            for (int i = 0; i < remainder; i++)
            {
                var date = startDate.AddDays(i);

                // DayOfWeek numbers Sunday as 0 and Saturday as 6, so these two tests pick out
                // weekend days.
                if ((int)date.DayOfWeek % 7 == 0 || (int)startDate.AddDays(i).DayOfWeek % 7 == 6)
                    weekends += 1;
            }

            return weekends;
        }

        /// <summary>
        /// Resolves a type by name with Type.GetType and creates it through its parameterless
        /// constructor only when it is a class implementing IScheduledEventHandler; otherwise
        /// returns null.
        /// </summary>
        private static IScheduledEventHandler GetHandler(string className)
        {
            Type type = Type.GetType(className);
            if (type != null && type.IsClass && Array.IndexOf(type.GetInterfaces(), typeof(IScheduledEventHandler)) != -1)
            {
                return Activator.CreateInstance(type) as IScheduledEventHandler;
            }

            return null;
        }
    }
}
