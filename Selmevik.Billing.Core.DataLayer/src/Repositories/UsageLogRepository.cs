using Selmevik.Billing.Core.DataLayer.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using NHibernate.Criterion;
using NHibernate;

namespace Selmevik.Billing.Core.DataLayer.Repositories
{
    /// <summary>
    /// Repository class for operations with usage log.
    /// </summary>
    public class UsageLogRepository : DataRepository<UsageLogData>
    {
        /// <summary>
        /// Gets list of customer usage logs for specifed customer.
        /// </summary>
        /// <param name="customerId">Customer identificator.</param>
        /// <returns>list of customer usage logs for specifed customer.</returns>
        public IList<UsageLogData> ListByCustomer(Guid customerId)
        {
            // No time filter is applied. Every usage log of the customer is returned, or an empty
            // list.
            var query = Session.CreateCriteria(typeof(UsageLogData))
                .Add(Restrictions.Eq("CustomerId", customerId));

            var result = query.List<UsageLogData>();
            return result;
        }

        /// <summary>
        /// Gets list of customer usage logs for specifed customer and time period.
        /// </summary>
        /// <param name="customerId">Customer identificator.</param>
        /// <param name="startTime">Start time.</param>
        /// <param name="endTime">End time.</param>
        /// <returns>list of customer usage logs for specifed customer.</returns>
        public IList<UsageLogData> ListByCustomerAndTime(Guid customerId, DateTime startTime, DateTime endTime)
        {
            // Both bounds are inclusive but apply to different fields, so only logs lying wholly
            // inside the range match. For a range of 1 to 31 March, a log running from 28 March to
            // 2 April is left out.
            var query = Session.CreateCriteria(typeof(UsageLogData))
                .Add(Restrictions.Eq("CustomerId", customerId))
                .Add(Restrictions.Ge("StartTime", startTime))
                .Add(Restrictions.Le("EndTime", endTime));

            var result = query.List<UsageLogData>();
            return result;
        }

        /// <summary>
        /// Gets list of customer usage logs for specifeted customer, counter id, article number, start time and end time.
        /// </summary>
        /// <param name="customerId">Customer identificator.</param>
        /// <param name="counterId">Counter type identificator.</param>
        /// <param name="articleNumber">Article item article number.</param>
        /// <param name="startTime">Start time for usage log.</param>
        /// <param name="endTime">End time for usage log.</param>
        /// <returns></returns>
        public UsageLogData GetByCustomerAndCounterAndTime(Guid customerId, string counterId, string articleNumber, DateTime startTime, DateTime endTime)
        {
            // The aliases join CounterType and its Item so the counter id and article number can
            // be filtered. Start and end times must match exactly. The result is null when nothing
            // matches, and an exception is thrown when several logs match.
            var query = Session.CreateCriteria(typeof(UsageLogData))
                .CreateAlias("CounterType", "counterType")
                .CreateAlias("counterType.Item", "item")
                .Add(Restrictions.Eq("CustomerId", customerId))
                .Add(Restrictions.Eq("counterType.CounterId", counterId))
                .Add(Restrictions.Eq("item.ArticleNumber", articleNumber))
                .Add(Restrictions.Eq("StartTime", startTime))
                .Add(Restrictions.Eq("EndTime", endTime));

            var result = query.UniqueResult<UsageLogData>();
            return result;
        }

        /// <summary>
        /// Gets all usage logs for specified time period.
        /// </summary>
        /// <param name="startTime">Start time.</param>
        /// <param name="endTime">End time.</param>
        /// <param name="excludeCustomers">List of customers that should be excluded.</param>
        /// <returns></returns>
        public IList<UsageLogData> ListByTime(DateTime startTime, DateTime endTime, IList<Guid> excludeCustomers)
        {
            var query = Session.CreateCriteria(typeof(UsageLogData))
                .Add(Restrictions.Ge("StartTime", startTime))
                .Add(Restrictions.Le("EndTime", endTime));

            // With a null or empty list no exclusion is added, which also avoids an empty IN
            // clause.
            if (excludeCustomers != null && excludeCustomers.Count > 0)
            {
                query.Add(Restrictions.Not(Restrictions.In("CustomerId", excludeCustomers.ToArray())));
            }

            return query.List<UsageLogData>();
        }

        /// <summary>
        /// Gets distinct customers for specified time period.
        /// </summary>
        /// <param name="startTime">Start time.</param>
        /// <param name="endTime">End time.</param>
        /// <returns></returns>
        public IList<Guid> ListCustomersWithLogsByTime(DateTime startTime, DateTime endTime)
        {
            // The same inclusive whole-range rule as ListByTime applies. The distinct projection
            // returns each customer once.
            var query = Session.CreateCriteria(typeof(UsageLogData))
                .Add(Restrictions.Ge("StartTime", startTime))
                .Add(Restrictions.Le("EndTime", endTime))
                .SetProjection(Projections.Distinct(Projections.Property("CustomerId")));

            return query.List<Guid>();
        }
    }
}
