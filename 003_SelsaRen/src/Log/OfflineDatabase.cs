/*
 * A database assembled from backups or source descriptions, with or without an existing Database
 * connection, and backed by a native engine OfflineDatabase. Static factories map each combination
 * to a constructor. Table readers are created per call against this instance. Disposal releases
 * the base DataSource before the native handle, and the handle is released even if the base
 * throws.
 */
using System.Collections.Generic;
using SelsaRen.Engine;


namespace SelsaRen.Log
{
    public sealed partial class OfflineDatabase : DataSource, IOfflineDataSource
    {
        public Database Connection
        {
            get
            {
                return m_db;
            }
        }

        public override ISystemProperties SystemProperties
        {
            // The type is written out in full because this property shares the name
            // SystemProperties.
            get { return SelsaRen.Log.SystemProperties.Instance(); }
        }

        public ITableDataReader GetTableReader(ITable table)
        {
            // A new reader is created on every call; nothing is cached.
            return new TableDataReader(this, table);
        }


        internal static OfflineDatabase CreateOfflineDatabase(Database db, IEnumerable<IBackup> backups)
        {
            return new OfflineDatabase(db, backups);
        }

        internal static OfflineDatabase CreateOfflineDatabase(Database db, IEnumerable<SourceProperties> sources)
        {
            return new OfflineDatabase(db, sources);
        }

        internal static OfflineDatabase CreateOfflineDatabase(IEnumerable<SourceProperties> sources)
        {
            return new OfflineDatabase(sources);
        }

        internal static OfflineDatabase CreateOfflineDatabase(IEnumerable<IBackup> backups)
        {
            return new OfflineDatabase(backups);
        }

        internal static OfflineDatabase CreateDamagedOfflineDatabase(Database db, IEnumerable<SourceProperties> sources, SqlServerVersion dbVersion)
        {
            // The damaged variant takes an explicit SqlServerVersion instead of leaving the
            // version to the plain factories.
            return new OfflineDatabase(db, sources, dbVersion);
        }

        private unsafe SelsaRen.EngineCore.OfflineDatabase* pImpl()
        {
            // Uses the handle's Ptr, which does not check for null, so this is valid only while
            // m_pImpl holds an engine object.
            return m_pImpl.Ptr;
        }

        protected sealed override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try { }
                finally
                {
                    // The nested finally disposes m_pImpl even if base.Dispose throws. The outer
                    // empty try keeps both steps from being cut off by a thread abort.
                    try
                    {
                        base.Dispose(true);
                    }
                    finally
                    {
                        // On the finalizer path only base.Dispose(false) runs; the native handle's
                        // own finalizer takes care of the handle.
                        m_pImpl.Dispose();
                    }
                }
            }
            else
                base.Dispose(false);
        }

        private Database m_db;
        private readonly SelsaRen.Common.NativeOfflineDatabaseHandle m_pImpl;
    }
}
