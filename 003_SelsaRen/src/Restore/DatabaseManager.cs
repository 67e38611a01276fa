using System;
using SelsaRen.Log;

namespace SelsaRen.Restore
{
    /// <summary>
    /// DatabaseManager - gets all dbs on the SQL instance
    ///</summary>  
    public sealed class DatabaseManager : IDisposable
    {
        #region Fields
        /// <summary>
        /// Assigned only in the constructor, and MasterDb hands out this same instance.
        /// </summary>
        private Log.Database _masterDb;
        #endregion

        #region Methods
        /// <summary>
        /// Constructor for monitoring data - gets all dbs on the SQL instance
        /// </summary>
        /// <param name="connProperties">connection to SQL instance/db</param>
        internal DatabaseManager(Log.Database.ConnectionProperties connProperties)
        {
            // The settings are pointed at master whatever database they named, so the manager
            // always works from the system database.
            connProperties.database = "master";
            _masterDb = CoreEngineer.CreateDatabase(connProperties);
        }

        private void Create()
        {
        }

        private void CreateMasterDb()
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the master database.
        /// </summary>
        /// <value>The master database.</value>
        internal Log.Database MasterDb
        {
            get
            {
                return _masterDb;
            }

        }

        
        /// <summary>
        /// Dispose the objects
        /// </summary>
        /// <param name="bDisposing">Is this method called by the Dispose method.</param>
        protected void Dispose(bool bDisposing)
        {
        }

        /// <summary>
        /// Dispose the objects
        /// </summary>
        public void Dispose()
        {
            // Passing true marks the call as coming from Dispose rather than from a finalizer.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
