using System;
using System.Security.AccessControl;
using SelsaRen.Common;
using SelsaRen.Log.Common.LogStructures;

namespace SelsaRen.Log
{
    /// <summary>
    /// Represents the engine protocol.
    /// </summary>
    internal class XprocEngineControlProtocol: IDisposable
    {
        /// <summary>
        /// Represents the database instance.
        /// </summary>
        private Database m_database;

        /// <summary>
        /// Initializes a new instance of the XprocEngineControlProtocol class.
        /// </summary>
        public XprocEngineControlProtocol()
        {
        }

        /// <summary>
        /// Stores the reference only. Call this before any member that uses m_database.
        /// </summary>
        public virtual void Initialize(Database database)
        {
            m_database = database;
        }

        #region IDisposable Members

        /// <summary>
        /// Performs tasks associated with freeing, releasing, or resetting
        /// unmanaged resources.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// Performs tasks associated with freeing, releasing, or resetting
        /// unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // There is nothing to release. The database reference is not disposed here.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
