/*
 * Owns three native handles: the send data, receive data and control protocols.
 */
using System;

using SelsaRen.EngineCore.ServerSide;

namespace SelsaRen.Log
{
    internal partial class SharedMemoryEngineServerTransportProtocol : IEngineServerTransportProtocol, IDisposable
    {
        private readonly SelsaRen.Common.NativeHandle m_sharedMemSendDataProtocol;
        private readonly SelsaRen.Common.NativeHandle m_sharedMemReceiveDataProtocol;
        private readonly SelsaRen.Common.NativeHandle m_controlProtocol;

        #region IDisposable Members
        protected virtual void Dispose(bool disposing)
        { 
            // Close runs first, then the control, receive and send handles are disposed in that
            // order. Each step sits in a finally block, so a throw in one step still lets the
            // later ones run.
            if (disposing) { try { Close(); } finally { try { m_controlProtocol.Dispose(); } finally { try { m_sharedMemReceiveDataProtocol.Dispose(); } finally { m_sharedMemSendDataProtocol.Dispose(); } } } }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
