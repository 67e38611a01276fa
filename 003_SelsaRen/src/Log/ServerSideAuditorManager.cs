using System;
using SelsaRen.Common;
using SelsaRen.EngineCore;
using System.Threading;

namespace SelsaRen.Log
{
    /// <summary>
    /// ServerSideAuditorManager
    /// Contains methods for handling events from the Server side engine
    /// </summary>
    public class ServerSideAuditorManager : IDisposable
    {
        /// <summary>
        /// Represents the method that will handle the request for ServerSide auditor to stop
        ///  based on MaxScannedLogRecords, MaxTransactions, EndTime
        /// </summary>
        public delegate void StopEventHandler();
        /// <summary>
        /// The event will inform the application about the request for ServerSide auditor to stop
        /// based on MaxScannedLogRecords, MaxTransactions, EndTime
        /// </summary>
        public event StopEventHandler OnStop;

        public IEngineServerTransportProtocol_MessageReceivedHandler OnMessageReceived;
        private IEngineServerTransportProtocol m_serverTransportProtocol;
        string m_sharedMemoryKey;
        private readonly SelsaRen.Common.NativeHandle m_sharedMemProtocol;

        /// <summary>
        /// Counter that serves to indicate how many times Client app did not get a response from ServerApp within the timeout.
        /// </summary>
        private volatile int m_consecutiveServerHeartbeatFailures = 0;

        /// <summary>
        /// Timer object is responsible for providing data/time information, and then keeping track of what server generates.
        /// </summary>
        private System.Threading.Timer m_timer;

        /// <summary>
        /// This method checks the heartbeat flag in the shared memory region, clears it when it is set
        /// and otherwise counts the consecutive heartbeat failures.
        /// </summary>
        /// <param name="stateInfo">Passed as an argument, automatically by the .NET framework.
        /// This is the object that was passed as an argument to System.Threading.Timer.
        /// </param>
        private unsafe void CheckHeartBeat(Object stateInfo)
        {
            // Slot 3 of the shared memory acts as the heartbeat flag. The server sets it to a
            // nonzero value, and this timer callback consumes it.
            if (global::Module1.ReadSharedMemLong(m_sharedMemProtocol.Ptr, 3u) != 0L)
            {
                // Clearing the flag means the next tick sees a nonzero value only if the server
                // wrote it again.
                global::Module1.WriteSharedMemLong(m_sharedMemProtocol.Ptr, 3u, 0L);
                // The count resets on every beat that is seen, so it only counts misses in a row.
                m_consecutiveServerHeartbeatFailures = 0;
            }
            else
            {
                // This counts timer ticks since the last beat that was seen.
                m_consecutiveServerHeartbeatFailures++;
            }
        }

        public void DoNothing()
        {
        }

        /// <summary>
        /// Disposes the object
        /// </summary>
        /// <param name="disposing">When true, all managed resources should be disposed.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Only the shared memory protocol is released. Because there is no finalizer path, the
            // protocol is freed only when Dispose is called explicitly.
            if (disposing)
            {
                m_sharedMemProtocol.Dispose();
            }
        }

        /// <summary>
        /// Disposes the object
        /// </summary>
        public void Dispose()
        {
            Dispose(true);

            // No finalizer work remains once Dispose has run.
            GC.SuppressFinalize(this);
        }
    }
}
