using System;
using System.Diagnostics;
using System.Threading;

namespace SelsaRen.Common
{
    /// <summary>
    /// Models a locking transition.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Do not create instances of this type for sharing, instead use
    /// <see cref="Lock"/> objects (create one per thread). 
    /// </para>
    /// <para>
    /// The flow of the lock transitions for a <see cref="Lock"/> are Unlocked ->
    /// Locked ->Unlocked.
    /// </para>
    /// <seealso cref="Lock"/>
    /// <seealso cref="System.Threading.Monitor"/>
    /// </remarks>
    internal class Lock
        : IDisposable
    {
        /// <summary>
        /// Create a lock for the given object.
        /// </summary>
        /// <param name="monitor">the object to lock on</param>
        public Lock(object monitor)
        {
            // The lock is acquired before the constructor returns, blocking for as long as another
            // thread holds the monitor.
            m_monitor = monitor;
            m_state   = LockState.Unlocked;

            Relock();
        }

        /// <summary>
        /// Create a lock for the given object, possibly waiting for the 
        /// lock to become available.
        /// </summary>
        /// <param name="monitor">the object to lock on</param>
        /// <param name="waitForLock">whether to block the caller until the lock is
        /// available</param>
        public Lock(object monitor, bool waitForLock)
        {
            m_monitor = monitor;
            m_state   = LockState.Unlocked;

            // TryLocked is only a request. After TryRelock the state is either Locked or Unlocked,
            // never TryLocked, so check IsLocked after construction.
            LockState state = waitForLock
                              ? LockState.Locked
                              : LockState.TryLocked;

            TransitionLockState(state);
        }

        /// <summary>
        /// Create a lock for the given object.
        /// </summary>
        /// <param name="monitor">the object to lock on</param>
        /// <param name="state">whether to lock the monitor immediately or 
        /// not
        /// </param>
        public Lock(object monitor, LockState state)
        {
            m_monitor = monitor;
            m_state   = LockState.Unlocked;

            // Unlocked creates the object without acquiring anything, because Unlock does nothing
            // in that state. Unknown only trips the debug assert and leaves the lock unlocked.
            TransitionLockState(state);
        }

        /// <summary>
        /// Whether the monitor is locked.
        /// </summary>
        public bool IsLocked
        {
            // TryLocked is never stored as the state, so IsLocked and IsUnlocked are always
            // opposites.
            get { return LockState.Locked == m_state; }
        }

        /// <summary>
        /// Whether the monitor is unlocked.
        /// </summary>
        public bool IsUnlocked
        {
            get { return LockState.Unlocked == m_state; }
        }

        /// <summary>
        /// Get the state of the Lock.
        /// </summary>
        public LockState State
        {
            get { return m_state; }
        }

        /// <summary>
        /// Wait for a pulse, unlocking the Lock if it is acquired.
        /// </summary>
        /// <returns>true if reacquired the lock because of pulse, else false</returns>
        public bool Wait()
        {
            // The caller must hold the monitor, or Monitor throws SynchronizationLockException.
            // There is no timeout, and on return the monitor is held again, so the state stays
            // Locked.
            return Monitor.Wait(m_monitor);
        }

        /// <summary>
        /// Pulse the Lock, unblocking a single waiter if the lock is
        /// acquired.
        /// </summary>
        public void Pulse()
        {
            // As with Wait, the caller must hold the monitor, or SynchronizationLockException is
            // thrown.
            Monitor.Pulse(m_monitor);
        }

        /// <summary>
        /// Pulse the Lock, unblocking all waiters if the lock is 
        /// acquired.
        /// </summary>
        public void PulseAll()
        {
            Monitor.PulseAll(m_monitor);
        }

        /// <summary>
        /// Acquire the lock, blocking until it is available.  If the lock is already acquired, 
        /// this method does nothing.
        /// </summary>
        /// <remarks>
        /// This methods guarantees recursive locking, for locks already acquired by the thread.
        /// It may also block indefinitely if called on a locked monitor.
        /// </remarks>
        public void Relock()
        {
            // This guards only this object's state. Two Lock objects on the same monitor in one
            // thread each call Enter and nest, so each must be released separately.
            if (LockState.Locked != m_state)
            {
                Debug.Assert(
                    LockState.Unlocked == m_state ||
                    LockState.TryLocked == m_state
                    );
                // Enter runs before the state changes, so if it throws, the state stays unlocked
                // and Dispose will not call Exit.
                Monitor.Enter(m_monitor);

                m_state = LockState.Locked;
            }
        }

        /// <summary>
        /// Acquire the lock, making no more than a single attempt.  If the lock is already acquired, 
        /// this method does nothing.
        /// </summary>
        /// <remarks>
        /// This methods guarantees recursive locking, for locks already acquired by the
        /// thread.
        /// </remarks>
        public void TryRelock()
        {
            if (LockState.Locked != m_state)
            {
                // TryEnter without a timeout returns at once instead of waiting.
                if (Monitor.TryEnter(m_monitor))
                {
                    // make a single attempt to acquire the lock
                    m_state = LockState.Locked;
                }
                else
                {
                    m_state = LockState.Unlocked;
                }
            }
        }

        /// <summary>
        /// Release a previously acquired lock.  If the lock has not been previously
        /// acquired this method does nothing.
        /// </summary>
        public void Unlock()
        {
            if (LockState.Unlocked != m_state)
            {
                Debug.Assert(LockState.TryLocked == m_state || LockState.Locked == m_state);
                // The monitor can only be exited by the thread that entered it. If Exit throws,
                // the state stays Locked.
                Monitor.Exit(m_monitor);

                m_state = LockState.Unlocked;
            }
        }

        /// <summary>
        /// Transition the state of the lock.
        /// </summary>
        /// <param name="state"></param>
        private void TransitionLockState(LockState state)
        {
            // check that we are only transitioning between locked and unlocked states
            switch (state)
            {
                case LockState.Locked:
                    // try to acquire it, blocking indefinitely until
                    // the lock is available
                    Relock();

                    break;
                case LockState.TryLocked:
                    // try to lock, but without blocking
                    TryRelock();

                    break;
                case LockState.Unlocked:
                    Unlock();
                    break;
                default:
                    // This is reached only for Unknown or an out-of-range value, and in release
                    // builds it does nothing.
                    Debug.Assert(false);
                    break;
            }
        }

        /// <summary>
        /// Dispose code.
        /// </summary>
        /// <param name="disposing">Whether to manually dispose 
        /// other objects or to allow the garbage collector
        /// to free them.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            // unlock the lock if we still hold the lock
            if (disposing)
            {
                // Disposing a second time does nothing, because the state is already Unlocked.
                // When disposing is false nothing is released, since a finalizer thread cannot
                // exit a monitor it does not own.
                if (LockState.Unlocked != m_state)
                {
                    Debug.Assert(LockState.TryLocked == m_state || 
                        LockState.Locked == m_state);

                    Monitor.Exit(m_monitor);

                    m_state = LockState.Unlocked;
                }
            }
        }

        /// <summary>
        /// Explicitly free managed and unmanaged resources held 
        /// by this class.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);

            // stop the finalizer from running (already called Dispose)
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// This is the caller's object; the Lock does not own it and only enters and exits it.
        /// </summary>
        private object    m_monitor;
        /// <summary>
        /// The default value would be Unknown (0), but every constructor sets Unlocked before any
        /// transition.
        /// </summary>
        private LockState m_state;

        /// <summary>
        /// Models the state of a lock.
        /// </summary>
        public enum LockState
        {
            /// <summary>
            /// An uninitialized object of this type.
            /// </summary>
            Unknown     = 0,

            /// <summary>
            /// The lock is unlocked.
            /// </summary>
            Unlocked    = Unknown + 3,

            /// <summary>
            /// The lock will attempt to acquire the lock, but return
            /// without blocking if unsuccessful.
            /// </summary>
            TryLocked   = Unlocked - 1,

            /// <summary>
            /// The lock will try to acquire the lock and will not
            /// return from the call until it is either acquired
            /// or the method throws an exception.
            /// </summary>
            Locked      = TryLocked - 1
        }
    }
}
