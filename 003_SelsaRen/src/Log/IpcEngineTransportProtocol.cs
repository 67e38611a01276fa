using System;
using System.Net.Sockets;
using SelsaRen.Common;
using SelsaRen.Log.Common;
using SelsaRen.Log.Common.LogStructures;

namespace SelsaRen.Log
{
    /// <summary>
    /// Represents the IPC protocol.
    /// </summary>
    internal class IpcEngineTransportProtocol : IEngineTransportProtocol, IDisposable
    {
        /// <summary>
        /// IPC sending protocol shared memory key.
        /// </summary>
        private string m_sharedMemoryDataKey;

        /// <summary>
        /// Represents an IPC protocol instance.
        /// </summary>
        private readonly NativeHandle m_sharedMemSendDataProtocol;

        /// <summary>
        /// Represents an IPC protocol instance.
        /// </summary>
        private readonly NativeHandle m_sharedMemReceiveDataProtocol;

        /// <summary>
        /// Returns true without reading the database or initializationObject, and without touching
        /// the shared-memory fields.
        /// </summary>
        public virtual bool Initialize(Database database, ref object initializationObject)
        {
 			return true;
        }

        public virtual TransportProtocolType GetProtocolType()
        {
            return TransportProtocolType.TransportProtocolIpc;
        }

        #region IDisposable Members

        /// <summary>
        /// Performs tasks associated with freeing, releasing, or resetting
        /// unmanaged resources.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // The handles are released only on explicit Dispose. The non-disposing path releases
            // nothing here.
            if (disposing)
            {
                // The receive handle is disposed first. The finally ensures the send handle is
                // disposed even if that throws. A handle that was never created is skipped.
                try
                {
                    if (m_sharedMemReceiveDataProtocol != null)
                        m_sharedMemReceiveDataProtocol.Dispose();
                }
                finally
                {
                    if (m_sharedMemSendDataProtocol != null)
                        m_sharedMemSendDataProtocol.Dispose();
                }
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
