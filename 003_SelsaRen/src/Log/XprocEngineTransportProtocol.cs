using System;
using System.IO;
using SelsaRen.Log.Common.LogStructures;

namespace SelsaRen.Log
{
    /// <summary>
    /// Represents the Xproc engine protocol.
    /// </summary>
    internal class XprocEngineTransportProtocol: IEngineTransportProtocol, IDisposable
    {
        /// <summary>
        /// Represents the database instance.
        /// </summary>
        private Database m_database;

        /// <summary>
        /// Represents the stream to read request.
        /// </summary>
        private BinaryData m_requestStream;

        public XprocEngineTransportProtocol()
        {
        }

        /// <summary>
        /// Always returns true and leaves initializationObject unchanged. Each call replaces the
        /// request stream with a new BinaryData.
        /// </summary>
        public virtual bool Initialize(Database database, ref object initializationObject)
        {
            m_database = database;

            ///
            /// Binary data instance; the one it replaces is released.
            ///
            if (m_requestStream != null)
                m_requestStream.Dispose();
            m_requestStream = new BinaryData();

            return true;
        }

        public virtual Stream GetRequestStream()
        {
            // Rewinds and truncates the same stream each time, so an earlier request's content is
            // lost. Initialize must have run first, or m_requestStream is null.
            m_requestStream.Seek(0, SeekOrigin.Begin);
            m_requestStream.SetLength(0);

            return m_requestStream;
        }

        public virtual TransportProtocolType GetProtocolType()
        {
            return TransportProtocolType.TransportProtocolXproc;
        }

        #region IDisposable Members

        /// <summary>
        /// Performs tasks associated with freeing, releasing, or resetting
        /// unmanaged resources.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing && m_requestStream != null)
                m_requestStream.Dispose();
        }

        /// <summary>
        /// Performs tasks associated with freeing, releasing, or resetting
        /// unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
