using System;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Threading;
using SelsaRen.Log.Common;
using SelsaRen.Log.Common.LogStructures;

namespace SelsaRen.Log
{
    /// <summary>
    /// Represents the engine protocol.
    /// </summary>
    public partial class EngineProtocol : IDisposable
    {
        /// <summary>
        /// Represents the socket instance.
        /// </summary>
        private Socket m_socket;

        private XprocEngineControlProtocol m_controlProtocol;

        private IEngineTransportProtocol m_transportProtocol;

        private long m_sessionId;

        private bool m_connected;

        private System.Threading.Timer m_heartbeatTimer;

        /// <summary>
        /// This is session id 0. A new instance starts at -1, so it matches neither this id nor any
        /// real session.
        /// </summary>
        private static long MASTER_SESSION_ID = 0;

        /// <summary>
        /// Initializes a new instance of the EngineProtocol class.
        /// </summary>
        public EngineProtocol()
        {
            m_controlProtocol = null;
            m_transportProtocol = null;
            // -1 means no session has been started yet.
            m_sessionId = -1;
            m_connected = false;
            m_heartbeatTimer = null;
        }

        /// <summary>
        /// Starts the session using the IPC transport protocol.
        /// </summary>
        /// <param name="database">Database to initialize the object with.</param>
        public void StartSession(Database database)
        {
            // IPC is the default transport when none is given.
            StartSession(database, TransportProtocolType.TransportProtocolIpc);
        }

        #region IDisposable Members

        /// <summary>
        /// Performs tasks associated with freeing, releasing, or resetting
        /// unmanaged resources.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Both the explicit and the non-disposing path close the session.
            if (disposing)
            {
                CloseSession();
            }
            else
            {
                CloseSession();
            }
        }  

        /// <summary>
        /// Performs tasks associated with freeing, releasing, or resetting
        /// unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);

            System.GC.SuppressFinalize(this);
        }
        #endregion

        #region CONTROL_AND_PING_HEARTBEAT_CODE
        
        /// <summary>
        /// Instantiates the heartbeat timer.
        /// </summary>
        private void SetupHeartbeatTimer()
        {
            ///
            /// Create delegate that invokes methods for the timer.
            ///
            TimerCallback timerDelegate = new TimerCallback(HeartbeatTimerHandler);

            // The event is passed as the timer state that HeartbeatTimerHandler receives. The
            // timer first fires after 8000 ms and then every 8000 ms for as long as the field
            // holds it.
            AutoResetEvent autoEvent = new AutoResetEvent(false);
            //            
            // Create a timer that signals the delegate every 8 seconds
            //and again after 8 seconds elapsed.
            m_heartbeatTimer = new System.Threading.Timer(timerDelegate, autoEvent, 8000L, 8000L);
        }

        #endregion
    }
}
