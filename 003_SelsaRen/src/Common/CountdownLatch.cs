using System.Threading;

namespace SelsaRen.Common
{
	/// <summary>
	/// CountdownLatch class
	/// </summary>
	class CountdownLatch
	{
		/// <summary>
		/// Member variable that holds EventWaitHandle object
		/// </summary>
		private EventWaitHandle m_event;
		
		/// <summary>
		/// Member variable that holds integer that is decremented for each signal
		/// </summary>
		private int m_remain;

		/// <summary>
		/// Initializes a new instance of the <see cref="CountdownLatch"/> class.
		/// </summary>
		/// <param name="count">Number of signals needed to open the latch</param>
		public CountdownLatch(int count)
		{
			// Manual reset keeps the latch open for all waiters once set, including later ones.
			m_event = new ManualResetEvent(false);
			m_remain = count;
		}

		/// <summary>
		/// Method that is signalized through the code
		/// </summary>
		public void Signal()
		{
			// Only the call that brings the count exactly to zero opens the latch; further signals
			// drive the count negative without effect.
			if (Interlocked.Decrement(ref m_remain) == 0)
			{
				m_event.Set();
			}
		}

		/// <summary>
		/// Waits an infinite amount of time to receive a signal
		/// </summary>
		public void Wait()
		{
			m_event.WaitOne();
		}

		/// <summary>
		/// Checks is latch open
		/// </summary>
		/// <returns><b>true</b> if the latch is open, otherwise returns <b>false</b></returns>
		public bool IsOpen()
		{
			// A zero timeout tests the event without blocking.
			return m_event.WaitOne(0);
		}
	}
}
