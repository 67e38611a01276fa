namespace SelsaRen.Common
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;

	public partial class Separate1on1BoundedBuffer<T>
	{
		/// <summary>
		/// Consumer class that supports dequeuing messages and 
		/// exchanging the buffers.
		/// </summary>
		public partial class Consumer : IEnumerable<T>
		{
			/// <summary>
			/// Holds the dual buffer that is shared between producer and consumer.
			/// </summary>
			internal Separate1on1BoundedBuffer<T> m_buffer;

			/// <summary>
			/// Avoids false/true sharing between cache lines.
			/// </summary>
			internal readonly CpuCacheLineSeparator m_separator1;

			/// <summary>
			/// Holds the consumer's queue
			/// </summary>
			internal Queue<T> m_consumerQueue;

			/// <summary>
			/// Tells whether the end has been enqueued in the producer.
			/// </summary>
			internal bool m_endIsEnqueued;

			/// <summary>
			/// Tells whether end has been dequeued.
			/// </summary>
			internal bool m_endIsDequeued;

			/// <summary>
			/// Avoids false/true sharing between cache lines.
			/// </summary>
			internal readonly CpuCacheLineSeparator m_separator2;

			/// <summary>
			/// This is true once Dequeue has returned the end. It lets callers tell the end apart
			/// from a record equal to default(T).
			/// </summary>
			public bool EndIsDequeued
			{
				get
				{
					return m_endIsDequeued;
				}
			}

			/// <summary>
			/// Consumes a single message from the queue
			/// </summary>
			/// <returns>The next object in the queue</returns>
			public T Dequeue()
			{
				// No more dequeues after end is dequeued.
				if (!m_endIsDequeued)
				{
					// Try to force a complete queue drain before proceeding
					while (true)
					{
						// If we have any messages, dequeue them straight away
						if (m_consumerQueue.Count != 0)
						{
							// The current queue is fully drained before the end flag is checked.
							// Records from the last swap are all returned before the end.
							return m_consumerQueue.Dequeue();
						}

						// Otherwise, check if we can stop
						if (m_endIsEnqueued)
						{
							// If end was enqueued, return null which will be interpreted by the user as the end itself.
							m_endIsDequeued = true;
							// The end is reported only when the local queue is empty and the last
							// swap carried the end flag. Every later call also returns default(T)
							// without touching the buffer.
							return default(T);
						}

						// Force exchange the buffers and tryout again.
						m_buffer.ForceConsumerExchange();

						// We remain here until end is dequeued, regardless
						// of what happens inside the loop.
						if (m_endIsDequeued)
						{
							return default(T);
						}
					}
				}

				// Return null once end is dequeued.
				return default(T);
			}

			#region IEnumerable<T> Members

			public virtual IEnumerator GetEnumerator()
			{
				return new ConsumerEnumerator(this);
			}

			public virtual IEnumerator<T> GetGenericEnumerator()
			{
				return new ConsumerEnumerator(this);
			}

			#endregion

			#region IEnumerable<T> Members

			IEnumerator<T> IEnumerable<T>.GetEnumerator()
			{
				return GetGenericEnumerator();
			}

			#endregion

			/// <summary>
			/// Initializes the consumer singleton instance.
			/// </summary>
			/// <param name="buffer">Buffer object to be injected.</param>
			internal Consumer(Separate1on1BoundedBuffer<T> buffer)
			{
				m_buffer = buffer;
				m_separator1 = new CpuCacheLineSeparator();
				// Records only arrive in this queue by swapping with the producer's queue. It is
				// never filled directly.
				m_consumerQueue = new Queue<T>();
				m_endIsEnqueued = false;
				m_endIsDequeued = false;
				m_separator2 = new CpuCacheLineSeparator();
			}
		}
	}
}
