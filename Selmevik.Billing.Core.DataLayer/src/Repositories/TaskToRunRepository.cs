/*
 * Loads tasks to run in bulk, either by a set of ids or by item ids together with one task type.
 * Each is a single criteria query with an SQL IN clause over the given array.
 */
using System;
using System.Collections.Generic;

using NHibernate.Criterion;

using Selmevik.Billing.Core.DataLayer.Entities;

namespace Selmevik.Billing.Core.DataLayer.Repositories
{
    public class TaskToRunRepository : DataRepository<TasksToRunData>
    {
        public IList<TasksToRunData> ListByIds(Guid[] ids)
        {
            return Session.CreateCriteria(typeof(TasksToRunData))
                .Add(Restrictions.In("Id", ids))
                .List<TasksToRunData>();
        }

        /// <summary>
        /// A task must match both an item id and the task type.
        /// </summary>
        public IList<TasksToRunData> ListByItemIdsAndType(Guid[] itemIds, string taskType)
        {
            return Session.CreateCriteria(typeof(TasksToRunData))
                .Add(Restrictions.In("ItemId", itemIds))
                .Add(Restrictions.Eq("TaskType", taskType))
                .List<TasksToRunData>();
        }
    }
}
