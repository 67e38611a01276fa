/*
 * Wraps the engine log source of a Database and hands out sequential readers that enumerate its
 * log operations. CanCreateOperation filters native records to the operation kinds and contexts
 * this layer can turn into objects. Disposal releases the native source handle.
 */
using System;
using SelsaRen.Engine;

namespace SelsaRen.Log
{
    public sealed partial class LogSource : ILogOperationSource, IDisposable
    {
        private Database m_database;
        private readonly SelsaRen.Common.NativeLogSourceHandle m_coreSource;
        private SelsaRen.Common.ObjectCache<TransactionId, Transaction> m_transactionsCache;
        private static int TRANSACTIONS_CACHE_SIZE = 1000;
        private object m_monitor;

        public ILogOperationSourceSequentialReader CreateSequentialReader(LogReadingHint readingHint, Lsn lowerLimit, Lsn upperLimit)
        {
            // Passes the limits through to the reader; the two-argument overload leaves the limits
            // to the other LogSequentialReader constructor.
            return new LogSequentialReader(this, readingHint, lowerLimit, upperLimit);
        }

        public ILogOperationSourceSequentialReader CreateSequentialReader(LogReadingHint readingHint)
        {
            return new LogSequentialReader(this, readingHint);
        }

        internal bool CanCreateOperation(SelsaRen.EngineCore.LogOperationType type, SelsaRen.EngineCore.LogContext context)
        {
            // Both tests must pass. For example, InsertRow in LCX_HEAP gives true, while InsertRow
            // in any context other than heap, clustered or mark-data gives false.
            return ((context == SelsaRen.EngineCore.LogContext.LCX_HEAP ||
                context == SelsaRen.EngineCore.LogContext.LCX_CLUSTERED ||
                context == SelsaRen.EngineCore.LogContext.LCX_MARK_DATA) && (
                type == SelsaRen.EngineCore.LogOperationType.InsertRow ||
                type == SelsaRen.EngineCore.LogOperationType.DeleteRow ||
                type == SelsaRen.EngineCore.LogOperationType.UpdateRow ||
                type == SelsaRen.EngineCore.LogOperationType.ModifyColumns ||
                type == SelsaRen.EngineCore.LogOperationType.BeginTransaction
                ));
        }


        internal void ExportMetadata(String metadataFileName)
        {
            // Both export methods forward to one overload; false requests the plain metadata and
            // true requests the detailed metadata.
            ExportMetadata(metadataFileName, false);
        }

        internal void ExportDetailedMetadata(String metadataFileName)
        {
            ExportMetadata(metadataFileName, true);
        }

        protected void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Placing the call inside a finally block keeps a thread abort from interrupting
                // it part-way, so the native source is always released once disposal begins.
                try { }
                finally { m_coreSource.Dispose(); }
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
