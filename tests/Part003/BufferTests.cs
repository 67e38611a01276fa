/*
 * Checks the single-producer, single-consumer bounded buffer, the Lock wrapper around Monitor, and
 * a countdown latch, all with real threads. Every blocking join is bounded by the 10-second
 * Timeout, so a deadlock fails the test instead of hanging it.
 */
using System.Collections.Generic;
using System.Threading;
using SelsaRen.Common;
using Xunit;

namespace SelsaRen.Tests.Part003
{
    public class BufferTests
    {
        const int Timeout = 10000;

        [Fact]
        public void ConsumerTakesEveryItemInOrderThenTheEnd()
        {
            // Ten items passing through a capacity of 3 make the producer wait on the consumer, so
            // the order is checked across those waits.
            var buffer = new Separate1on1BoundedBuffer<int>(3);
            var consumed = new List<int>();

            var producer = new Thread(() =>
            {
                var p = buffer.GetProducerSingleton();
                for (int i = 1; i <= 10; i++)
                    p.Enqueue(i);
                p.EnqueueEnd();
            });
            var consumer = new Thread(() =>
            {
                // Enumerating the consumer yields items until the end marker and then stops, which
                // is what lets this thread finish.
                foreach (int item in buffer.GetConsumerSingleton())
                    consumed.Add(item);
            });
            producer.Start();
            consumer.Start();

            Assert.True(producer.Join(Timeout));
            Assert.True(consumer.Join(Timeout));
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 }, consumed);
            // The end marker counts as dequeued once the enumeration has finished.
            Assert.True(buffer.GetConsumerSingleton().EndIsDequeued);
        }

        [Fact]
        public void FullBufferHoldsTheProducerUntilTheConsumerTakes()
        {
            var buffer = new Separate1on1BoundedBuffer<int>(2);
            int enqueued = 0;
            var producer = new Thread(() =>
            {
                var p = buffer.GetProducerSingleton();
                for (int i = 1; i <= 3; i++)
                {
                    p.Enqueue(i);
                    Interlocked.Increment(ref enqueued);
                }
                p.EnqueueEnd();
            });
            producer.Start();

            // The second Enqueue fills the buffer: the producer waits there.
            Assert.True(SpinWait.SpinUntil(() => (producer.ThreadState & ThreadState.WaitSleepJoin) != 0, Timeout));
            // A count of 1 means the first Enqueue returned and the second did not.
            Assert.Equal(1, Volatile.Read(ref enqueued));

            // Dequeuing from the test thread frees room, so the waiting producer goes on with item
            // 3 and then the end marker.
            var c = buffer.GetConsumerSingleton();
            Assert.Equal(1, c.Dequeue());
            Assert.Equal(2, c.Dequeue());
            Assert.Equal(3, c.Dequeue());
            // This fourth Dequeue takes the end marker, and its value is not checked.
            c.Dequeue();
            Assert.True(c.EndIsDequeued);
            Assert.True(producer.Join(Timeout));
            Assert.Equal(3, enqueued);
        }

        [Fact]
        public void LockWaitReleasesTheMonitorUntilPulsed()
        {
            var monitor = new object();
            bool pulsed = false;
            var pulser = new Thread(() =>
            {
                using (var other = new Lock(monitor))
                {
                    pulsed = true;
                    other.Pulse();
                }
            });

            using (var held = new Lock(monitor))
            {
                Assert.True(held.IsLocked);
                pulser.Start();
                // The pulser can take the monitor only while this Wait has released it.
                while (!pulsed)
                    held.Wait();
                // Wait returns only once the monitor is taken again, and looping on pulsed covers
                // a wake that comes before the pulser has run.
                Assert.True(held.IsLocked);
            }
            Assert.True(pulser.Join(Timeout));

            // Dispose released the monitor: another thread can take it at once.
            bool taken = false;
            var taker = new Thread(() =>
            {
                // TryEnter without a timeout succeeds only if no other thread holds the monitor at
                // that moment.
                taken = Monitor.TryEnter(monitor);
                if (taken)
                    Monitor.Exit(monitor);
            });
            taker.Start();
            Assert.True(taker.Join(Timeout));
            Assert.True(taken);
        }

        [Fact]
        public void CountdownLatchOpensWhenTheCountReachesZero()
        {
            var latch = new CountdownLatch(2);
            var waiter = new Thread(latch.Wait);
            waiter.Start();

            // After one of two signals the latch stays closed and the waiter still blocks; Join(0)
            // checks this without waiting.
            latch.Signal();
            Assert.False(latch.IsOpen());
            Assert.False(waiter.Join(0));

            latch.Signal();
            Assert.True(waiter.Join(Timeout));
            Assert.True(latch.IsOpen());
        }
    }
}
