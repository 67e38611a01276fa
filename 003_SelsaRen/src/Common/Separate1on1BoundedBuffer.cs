namespace SelsaRen.Common
{
	using System;
	using System.Threading;

	/// <summary>
	/// A Separate BoundedBuffer optimized for single producer and single consumer scenario
	/// (1-1 arrangement). This class is optimized in such
	/// a way that the producer and consumer don't use any lock/monitor during publication 
	/// or consumption. On one hand, the producer/consumer on acquiring the buffer,
	/// publishes/consumes the data at full processor speed. On the other hand we pay the
	/// price by forcing the producer signal/consumer to wait when the buffer is full/empty.
	/// </summary>
	/// <typeparam name="T">Type of object to be queued in the buffer.</typeparam>
	public partial class Separate1on1BoundedBuffer<T>
	{
		/// <summary>
		/// Locking object shared between producer and consumer.
		/// </summary>
		object m_monitor;

		/// <summary>
		/// Buffer size shared between producer and consumer.
		/// </summary>
		int m_bufferSize;

		/// <summary>
		/// Producer instance of this dual buffer.
		/// </summary>
		Producer m_producer;

		/// <summary>
		/// Consumer instance of this dual buffer.
		/// </summary>
		Consumer m_consumer;

		/// <summary>
		/// Track whether the producer is ready for exchange.
		/// </summary>
		bool m_producerAvailableForExchange;

		/// <summary>
		/// Track whether the consumer is ready for exchange.
		/// </summary>
		bool m_consumerAvailableForExchange;

		/// <summary>
		/// Initializes the buffers.
		/// </summary>
		/// <param name="bufferSize">Buffer size.</param>
		public Separate1on1BoundedBuffer(int bufferSize)
		{
			// One monitor guards only the swap handshake. Enqueue and Dequeue otherwise touch only
			// their own side's queue, without locking.
			m_monitor = new object();
			m_bufferSize = bufferSize;
			m_producerAvailableForExchange = false;
			m_consumerAvailableForExchange = false;
			// The consumer starts with an empty queue, so its first Dequeue always goes into
			// ForceConsumerExchange.
			m_producer = new Producer(this, bufferSize);
			m_consumer = new Consumer(this);
		}

		/// <summary>
		/// Returns the singleton producer instance.
		/// </summary>
		/// <returns>The producer object instance</returns>
		public Producer GetProducerSingleton()
		{
			return m_producer;
		}

		/// <summary>
		/// Returns the singleton consumer instance.
		/// </summary>
		/// <returns>The consumer object instance</returns>
		public Consumer GetConsumerSingleton()
		{
			return m_consumer;
		}

		/// <summary>
		/// Exchanges producer and consumer buffers (this will be called
		/// when the consumer has drained its buffer).
		/// </summary>
		private void ForceConsumerExchange()
		{
			// This is reached when the consumer's queue is empty and no end has been seen. If the
			// producer is already parked with a full queue or the end, the swap happens here and
			// wakes it.
			using (var envelope = new Lock(m_monitor))
			{
				// Check if the producer is ready for exchange.
				// Remember at this point we are holding the lock,
				// so trust on this information.
				if (m_producerAvailableForExchange)
				{
					// If producer available for exchange, exchange both consumer buffers.
					Exchange();

					// Pulse the producer to wake up. or all the other threads
					envelope.Pulse();
				}
				else
				{
					// Set the consumer ready for exchange and wait for producer to exchange
					m_consumerAvailableForExchange = true;

					// Release the lock and wait until the monitor pulses and producer has been made ready for exchange
					do
					{
						// Waking alone proves nothing. Only Exchange clears this flag, so the loop
						// waits again until the producer has actually swapped.
						envelope.Wait();
					}
					while (m_consumerAvailableForExchange);
				}
			}
		}

		/// <summary>
		/// Exchanges producer and consumer buffers (this will be called when
		/// the producer's buffer is full or the end has been enqueued).
		/// </summary>
		private void ForceProducerExchange()
		{
			using (var envelope = new Lock(m_monitor))
			{
				// Check if the consumer is ready for exchange.
				// Remember at this point we are holding the lock,
				// so trust on this information.
				if (m_consumerAvailableForExchange)
				{
					// If consumer available for exchange, exchange both consumer buffers.
					Exchange();

					// Pulse the consumer to wake up all the other threads.
					envelope.Pulse();
				}
				else
				{
					// Set the producer ready for exchange and wait for consumer to exchange
					m_producerAvailableForExchange = true;

					// Release the lock and wait until the monitor pulses and consumer has been made ready for exchange
					do
					{
						// The producer stays here until Exchange clears its flag. This keeps its
						// queue at no more than the buffer size.
						envelope.Wait();
					}
					while (m_producerAvailableForExchange);
				}
			}
		}

		/// <summary>
		/// If consumer is available, exchanges the producer and 
		/// consumer buffers otherwise just returns.
		/// </summary>
		private void OfferProducerForExchange()
		{
			// This routine is only called by the producer thread.

			// If the consumer is not waiting for exchange, don't do anything
			// but return without any locks.
			if (m_consumerAvailableForExchange)
			{
				// A set flag means the consumer is parked with an empty queue. A partial batch is
				// handed over now instead of waiting for the queue to fill.
				using (var envelope = new Lock(m_monitor))
				{
					Exchange();

					// Pulse the consumer to wake up all the other threads.
					envelope.Pulse();
				}
			}
		}

		/// <summary>
		/// Exchanges the producer and consumer buffers.
		/// </summary>
		private void Exchange()
		{
			// Now at this point we can perform the exchange and make both producer
			// and consumer unavailable for exchange.
			
			m_consumer.m_consumerQueue = Interlocked.Exchange(ref m_producer.m_producerQueue, m_consumer.m_consumerQueue);
			// The end flag travels with the swap. The consumer sees the end only once it holds
			// every record enqueued before it.
			m_consumer.m_endIsEnqueued = m_producer.m_endIsEnqueued;
			// Clearing both flags is what lets whichever side is looping on its flag return.
			m_consumerAvailableForExchange = false;
			m_producerAvailableForExchange = false;
		}
	}
}
