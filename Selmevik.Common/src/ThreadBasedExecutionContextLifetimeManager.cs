/*
 * Stores one execution context per managed thread id in a static dictionary shared by every
 * instance and guarded by a single lock. A thread must call Set before Get returns anything, and
 * it cannot Set twice without a Remove in between. Remove clears the current thread's entry
 * whatever argument is passed.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace Selmevik.Common
{
    public class ThreadBasedExecutionContextLifetimeManager : IExecutionContextLifetimeManager
    {
        static Dictionary<long, ExecutionContext> threadExecutionContext = new Dictionary<long, ExecutionContext>();
        static object threadExecutionContextLock = new object();

        public ExecutionContext GetCurrentExecutionContext()
        {
            ExecutionContext ec;
            lock (threadExecutionContextLock)
            {
                // Returns null when the current thread has set nothing.
                if (!threadExecutionContext.TryGetValue(Thread.CurrentThread.ManagedThreadId, out ec))
                    ec = null;
            }
            return ec;
        }

        public void SetCurrentExecutionContext(ExecutionContext executionContext)
        {            
            ExecutionContext ec;
            lock (threadExecutionContextLock)
            {
                if (!threadExecutionContext.TryGetValue(Thread.CurrentThread.ManagedThreadId, out ec))
                {
                    threadExecutionContext[Thread.CurrentThread.ManagedThreadId] = executionContext;
                }
                else
                {
                    throw new InvalidOperationException("Execution context already exist");
                }
            }
        }

        public void RemoveCurrentExecutionContext(ExecutionContext executionContext)
        {            
            lock (threadExecutionContextLock)
            {
                // Removing a missing key does nothing, so Remove without an earlier Set just
                // returns.
                threadExecutionContext.Remove(Thread.CurrentThread.ManagedThreadId);
            }
        }
    }
}
