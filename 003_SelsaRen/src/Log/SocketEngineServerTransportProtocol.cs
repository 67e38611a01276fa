/*
 * Releases its socket and a native control handle through the dispose pattern, with Close doing
 * the socket-side teardown.
 */
using System;
using System.Net.Sockets;
using SelsaRen.Common;

namespace SelsaRen.Log
{
    /// <summary>
    /// Implements IEngineServerTransportProtocol methods over a socket
    /// </summary>
    internal partial class SocketEngineServerTransportProtocol : IEngineServerTransportProtocol, IDisposable
    {
        #region Instant fields

        private readonly NativeHandle m_controlProtocol = new NativeHandle();
        private System.Net.Sockets.Socket m_socket = null;

        #endregion

        #region IDisposable

        private void ReleaseOnFinalize()
        {
            Close();
        }

        private void ReleaseOnDispose()
        {
            Close();
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The finally block ensures the control handle is disposed even when Close throws.
                try
                {
                    Close();
                }
                finally
                {
                    m_controlProtocol.Dispose();
                }
                return;
            }

            // When disposing is false, only Close runs, and m_controlProtocol, another managed
            // object, is left untouched.
            ReleaseOnFinalize();
        }

        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization here stops the runtime from finalizing an object whose
            // cleanup has already run.
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
