namespace SelsaRen.Common
{
	using System;
	using System.Collections;
	using System.Collections.Generic;

	public partial class Separate1on1BoundedBuffer<T>
	{
		/// <summary>
		/// Producer class that supports queuing new messages to the queue and
		/// exchanging the buffers.
		/// </summary>
		public class Producer
		{
			/// <summary>
			/// Holds the dual buffer that is shared between producer and consumer.
			/// </summary>
			internal Separate1on1BoundedBuffer<T> m_buffer;

			/// <summary>
			/// Holds the producer's queue
			/// </summary>
			internal Queue<T> m_producerQueue;

			/// <summary>
			/// Holds the buffer size
			/// </summary>
			internal int m_bufferSize;

			/// <summary>
			/// Avoids false/true sharing between cache lines.
			/// </summary>
			internal readonly CpuCacheLineSeparator m_separator;

			/// <summary>
			/// Tells whether End has been enqueued.
			/// </summary>
			internal bool m_endIsEnqueued;

			/// <summary>
			/// Produces the data into the buffer
			/// </summary>
			/// <param name="obj">Object to be queued</param>
			public void Enqueue(T obj)
			{
				// No items can be enqueued after end is enqueued.
				if (m_endIsEnqueued)
				{
					// Enqueue after EnqueueEnd always throws, so the end is the last thing the
					// consumer can receive.
					throw new Exception("Objects cannot be enqueued once end is enqueued.");
				}

				// Enqueue the object.
				m_producerQueue.Enqueue(obj);

				// If the queue has reached the buffer size, we've to exchange
				// buffers. And the exchange also involves signaling the
				// consumer' monitor.
				if (m_producerQueue.Count == m_bufferSize)
				{
					// With a size of 4, the fourth record blocks here until the consumer takes the
					// batch. With a size of zero or less the count never matches, so only offers
					// are made.
					m_buffer.ForceProducerExchange();
				}
				else
				{
					// Otherwise, always try to offer the producer buffer for exchange.
					m_buffer.OfferProducerForExchange();
				}
			}

			public void EnqueueEnd()
			{
				// Mark the end and force an exchange so the consumer sees it.
				m_endIsEnqueued = true;
				// This pushes out the remaining records even when there are fewer than the buffer
				// size. It blocks until the consumer swaps.
				m_buffer.ForceProducerExchange();
			}

			/// <summary>
			/// Initializes the producer singleton instance.
			/// </summary>
			/// <param name="buffer">Buffer object to be injected.</param>
			internal Producer(Separate1on1BoundedBuffer<T> buffer, int bufferSize)
			{
				m_buffer = buffer;
				m_producerQueue = new Queue<T>();
				m_bufferSize = bufferSize;
				m_separator = new CpuCacheLineSeparator();
				m_endIsEnqueued = false;
			}
		}
	}
}
