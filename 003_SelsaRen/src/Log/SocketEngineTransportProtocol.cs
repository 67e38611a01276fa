using System;
using System.Threading;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.IO;
using SelsaRen.Log.Common;
using SelsaRen.Log.Common.LogStructures;


namespace SelsaRen.Log
{
    /// <summary>
    /// Represents the socket engine protocol.
    /// </summary>
    internal partial class SocketEngineTransportProtocol : IEngineTransportProtocol, IDisposable
    {
        /// <summary>
        /// Represents the socket instance.
        /// </summary>
        private Socket m_socket;

        private Socket m_listeningSocket = null;

        /// <summary>
        /// Represents the event handler that signals the main thread to
        /// continue processing after the local socket has accepted the
        /// remote process's connection.
        /// </summary>
        private readonly ManualResetEvent m_connectDone;

        /// <summary>
        /// Value indicating whether thread is currently waiting for incoming
        /// connection callback.
        /// </summary>
        private bool m_waitingForConnection;
        /// <summary>
        /// Reusable memory stream for writing requests to.
        /// </summary>
        private MemoryStream m_requestStream;
        #region IEngineTransportProtocol Members

        public virtual Stream GetRequestStream()
        {
            // The one MemoryStream is reused: it is rewound and truncated on each call. A previous
            // request must be fully sent before calling again.
            m_requestStream.Seek(0, SeekOrigin.Begin);
            m_requestStream.SetLength(0);

            return m_requestStream;
        }

        public virtual TransportProtocolType GetProtocolType()
        {
            return TransportProtocolType.TransportProtocolSocket;
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Performs tasks associated with freeing, releasing, or resetting
        /// unmanaged resources.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The finally closes the connect event even if closing the sockets throws.
                try
                {
                    CloseAllSockets();
                }
                finally
                {
                    m_connectDone.Close();
                }
            }
            else
            {
                // The non-disposing path closes only the sockets and leaves m_connectDone alone.
                CloseAllSockets();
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
    }
}
