/*
 * Limits how many thread-pool callbacks the process runs at once to four per processor, using a
 * semaphore as a pool of slots. The public entry point tries to take a slot without blocking. With
 * a slot, ScheduleForExecution hands the oldest waiting item to the pool through
 * s_throttledCallback and queues the new item behind it. Without one, the item waits either in the
 * calling thread's own queue or in a shared global queue. The global queue is guarded by
 * s_monitor, and a volatile copy of its count allows emptiness checks without locking. The first
 * item added to an empty global queue schedules a pool callback that drains it.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using SelsaRen.Common;
using SelsaRen.Log;

namespace SelsaRen.Engine
{
    /// <summary>
    /// Managed thread pool filter to be able to limit number of concurrently running threads if needed.
    /// </summary>
    internal partial class ThreadPoolThrottler : IDisposable
    {
        /// <summary>
        /// Represents the work item instance.
        /// </summary>
        private class WorkItem
        {
            WaitCallback m_callback;
            object m_state;

            /// <summary>
            /// Bundles the callback with its state, so one object can be passed as the state
            /// argument of s_throttledCallback.
            /// </summary>
            public WorkItem(WaitCallback callback, object state)
            {
                m_callback = callback;
                m_state = state;
            }

            public void Invoke()
            {
                m_callback(m_state);
            }
        }

        /// <summary>
        /// Represents a variabe to determine thread separation.
        /// </summary>
        static readonly CpuCacheLineSeparator m_throttlingCallbackSeparator = new CpuCacheLineSeparator();

        static WaitCallback s_throttledCallback;

        /// <summary>
        /// Represents a variabe to determine thread separation.
        /// </summary>
        static readonly CpuCacheLineSeparator m_throttlingSemaphoreSeparator = new CpuCacheLineSeparator();

        static Semaphore s_throttlingSemaphore;

        /// <summary>
        /// Represents a variabe to determine thread separation.
        /// </summary>
        static readonly CpuCacheLineSeparator m_executeGlobalQueueItemsCallbackSeparator = new CpuCacheLineSeparator();

        static WaitCallback s_executeGlobalQueueItemsCallback;
        static object s_monitor;

        /// <summary>
        /// Represents a variabe to determine thread separation.
        /// </summary>
        static readonly CpuCacheLineSeparator m_globalQueueCountSeparator = new CpuCacheLineSeparator();

        /// <summary>
        /// Mirrors s_globalQueue.Count and is written only under s_monitor, so readers can test for
        /// an empty queue without taking the lock.
        /// </summary>
        static volatile int s_globalQueueCount = 0;

        /// <summary>
        /// Represents a variabe to determine thread separation.
        /// </summary>
        static readonly CpuCacheLineSeparator m_globalQueueSeparator = new CpuCacheLineSeparator();

        static Queue<WorkItem> s_globalQueue;

        /// <summary>
        /// Each thread has its own copy of these two fields, so the per-thread queue needs no lock.
        /// </summary>
        [ThreadStatic]
        static bool t_threadAlreadyExecutingWorkItem = false;
        [ThreadStatic]
        static Queue<WorkItem> t_threadQueue;

        /// <summary>
        /// Initializes a new instance of the ThreadPoolThrottler class
        /// </summary>
        static ThreadPoolThrottler()
        {
            // On an 8-processor machine this gives 32 slots; they are both the initial and the
            // maximum count, so every slot is free at start.
            int throttledConcurrency = Environment.ProcessorCount * 4;
            s_throttledCallback = new WaitCallback(InvokeThrottledWorkItemCallback);
            s_throttlingSemaphore = new Semaphore(throttledConcurrency, throttledConcurrency);
            s_executeGlobalQueueItemsCallback = new WaitCallback(ExecuteGlobalQueueItemsFromThreadPool);
            s_monitor = new Object();
            s_globalQueue = new Queue<WorkItem>();
        }

        /// <summary>
        /// The constructor is private, so code outside the class cannot create instances and the
        /// static members carry all the work.
        /// </summary>
        private ThreadPoolThrottler()
        {
        }

        /// <summary>
        /// After the first failed attempt, it sleeps 1 ms before each retry. iterations reaches 101
        /// once the 100th retry has failed, so the LogException follows 101 attempts in all.
        /// </summary>
        private static void UnsafeQueueUserWorkItemWithRetry(WorkItem item)
        {
            const uint c_maxFailures = 100;
            uint iterations = 0;
            if (!ThreadPool.UnsafeQueueUserWorkItem(s_throttledCallback, item))
            {
                while (true)
                {
                    Thread.Sleep(1);
                    ++iterations;

                    //
                    //ThreadPool.UnsafeQueueUserWorkItem might time-out because of low resources.
                    if (!(iterations <= c_maxFailures))
                    {
                        break;
                    }

                    if (ThreadPool.UnsafeQueueUserWorkItem(s_throttledCallback, item))
                    {
                        return;
                    }
                }

                throw new LogException("ThreadPool.UnsafeQueueUserWorkItem() has failed too many times (2).");
            }
        }

        public static void UnsafeQueueUserWorkItemWithRetry(WaitCallback callback, Object state)
        {
            WorkItem item = new WorkItem(callback, state);

            // WaitOne(0) does not block: it takes a slot if one is free and otherwise returns
            // false at once.
            bool executeImmedetely = s_throttlingSemaphore.WaitOne(0);

            if (executeImmedetely)
            {
                ScheduleForExecution(item);
            }
            else if (t_threadAlreadyExecutingWorkItem)
            {
                // A thread already running a work item keeps overflow work in its own queue
                // instead of the shared one.
                EnqueueToThreadQueue(item);
            }
            else
            {
                EnqueueToGlobalQueue(item);
            }
        }

        private static void ExecuteGlobalQueueItems()
        {
            WorkItem item = DequeueFromGlobalQueue();
            while (item != null)
            {
                item.Invoke();
                item = DequeueFromGlobalQueue();
            }
        }

        /// <summary>
        /// This has the WaitCallback signature so the pool can run it. The state is ignored, and
        /// every queued item runs on this one pool thread until the queue is seen empty.
        /// </summary>
        private static void ExecuteGlobalQueueItemsFromThreadPool(Object state)
        {
            WorkItem item = DequeueFromGlobalQueue();
            while (item != null)
            {
                item.Invoke();
                item = DequeueFromGlobalQueue();
            }
        }

        private static WorkItem DequeueFromGlobalQueue()
        {
            System.Diagnostics.Debug.Assert(s_monitor != null);

            //
            //Quick counting test before entering locked section
            if (s_globalQueueCount == 0)
            {
                return null;
            }

            // The lock-free count check can be stale, so the real Count is checked again under the
            // lock. A zero here means another thread emptied the queue after the quick test.
            using (Lock lck = new Lock(s_monitor))
            {
                if (s_globalQueue.Count == 0)
                {
                    return null;
                }
                else
                {
                    WorkItem item = s_globalQueue.Dequeue();
                    // The count is refreshed after each dequeue so it stays equal to the queue
                    // length.
                    s_globalQueueCount = s_globalQueue.Count;
                    return item;
                }
            }
        }

        private static void EnqueueToThreadQueue(WorkItem newItem)
        {
            t_threadQueue.Enqueue(newItem);
        }

        private static void EnqueueToGlobalQueue(WorkItem newItem)
        {
            System.Diagnostics.Debug.Assert(s_monitor != null);

            bool launchExecution;
            using (Lock lck = new Lock(s_monitor))
            {
                s_globalQueue.Enqueue(newItem);
                s_globalQueueCount = s_globalQueue.Count;

                // A drain is launched only when the queue goes from empty to one item. For
                // example, enqueuing A (count 1) launches a drain, and enqueuing B next (count 2)
                // relies on that same drain.
                launchExecution = (s_globalQueueCount == 1);
            }

            if (launchExecution)
            {
                // Unlike the item dispatch path, this retries with no limit; Sleep(0) only yields
                // the rest of the time slice between attempts.
                if (!ThreadPool.UnsafeQueueUserWorkItem(s_executeGlobalQueueItemsCallback, null))
                {
                    do
                    {
                        Thread.Sleep(0);
                    }
                    while (!ThreadPool.UnsafeQueueUserWorkItem(s_executeGlobalQueueItemsCallback, null));
                }
            }
        }

        private static void ScheduleForExecution(WorkItem newItem)
        {
            //
            //Small race between wait-on-semaphore and this code, but it has no negative side effects
            //
            if (t_threadAlreadyExecutingWorkItem)
            {
                if (t_threadQueue.Count == 0)
                {
                    UnsafeQueueUserWorkItemWithRetry(newItem);
                }
                else
                {
                    // The slot goes to the oldest item in the thread queue, and the new item joins
                    // the back, so items leave in arrival order.
                    UnsafeQueueUserWorkItemWithRetry(t_threadQueue.Dequeue());
                    t_threadQueue.Enqueue(newItem);
                }
            }
            else 
            {
                if (s_globalQueueCount == 0)
                {
                    UnsafeQueueUserWorkItemWithRetry(newItem);
                }
                else
                {
                    WorkItem itemFromGlobalQueue = DequeueFromGlobalQueue();
                    // Null means other threads emptied the queue between the count test and the
                    // lock, so the new item takes the slot directly.
                    if (itemFromGlobalQueue == null)
                    {
                        //race between testing s_globalQueueCount and two or more
                        //threads locking s_monitor, but does not harm
                        UnsafeQueueUserWorkItemWithRetry(newItem);
                    }
                    else
                    {
                        UnsafeQueueUserWorkItemWithRetry(itemFromGlobalQueue);
                        // Re-queuing the new item behind the dispatched one keeps the global queue
                        // in order. If it finds the queue empty, this call also launches a drain.
                        EnqueueToGlobalQueue(newItem);
                    }
                }
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Performs tasks associated with freeing, releasing, or resetting
        /// unmanaged resources.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// Performs tasks associated with freeing, releasing, or resetting
        /// unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // SuppressFinalize keeps the runtime from calling a finalizer after an explicit
            // Dispose.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
