/*
 * A log row whose fields are converted lazily from a native row value into a SortedDictionary
 * keyed by column id. Constructors that receive a native row queue a background conversion through
 * a WeakReference. Public accessors run the same conversion and wait for the lock. Whichever runs
 * first converts the row and nulls m_coreRow, so the conversion happens once. The row may also
 * carry an associated operation or native operation, and it records whether its data is from
 * before or after that operation.
 */
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System;

namespace SelsaRen.Log
{
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    [Serializable]
    public sealed partial class Row : SelsaRen.Engine.IRow, ISerializable
    {
        public IEnumerator GetEnumerator()
        {
            // Every accessor forces the conversion first, because m_values is not filled until
            // then.
            LazyInitialization();
            return m_values.Values.GetEnumerator();
        }

        System.Collections.Generic.IEnumerator<SelsaRen.Engine.IField> System.Collections.Generic.IEnumerable<SelsaRen.Engine.IField>.GetEnumerator()
        {
            LazyInitialization();
            return m_values.Values.GetEnumerator();
        }

        public int Count
        {
            get
            {
                LazyInitialization();
                return m_values.Count;
            }
        }

        public SortedDictionary<int, SelsaRen.Engine.IField>.KeyCollection ColumnIds
        {
            get
            {
                LazyInitialization();
                return m_values.Keys;
            }
        }

        public SortedDictionary<int, SelsaRen.Engine.IField>.ValueCollection Fields
        {
            get
            {
                LazyInitialization();
                return m_values.Values;
            }
        }

        public SelsaRen.Engine.IField this[String columnName]
        {
            get
            {
                // This is a linear scan through Fields, which itself triggers lazy initialization.
                // It returns the first field whose Name equals columnName, or null if none does.
                foreach (Field f in Fields)
                    if (f.Name == columnName)
                        return f;
                return null;
            }
        }

        public SelsaRen.Engine.IField this[int colid]
        {
            get
            {
                LazyInitialization();
                // An unknown column id returns null instead of throwing.
                if (m_values.ContainsKey(colid))
                {
                    return m_values[colid];
                }
                return null;
            }
        }

        public bool IsValid
        {
            get
            {
                LazyInitialization();
                // A row counts as valid only if the conversion produced at least one field.
                return m_values.Count > 0;
            }
        }

        public SelsaRen.Engine.ITable Table
        {
            get
            {
                return m_table;
            }
        }

        public ushort SlotId
        {
            get
            {
                return m_slotId;
            }
        }


        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The conversion must finish before serializing, because the native row is
            // [NonSerialized] and only m_values can be written out.
            LazyInitialization();
            Utility.SerializeAllMembers(this, info, context);
        }

        private unsafe Row(SelsaRen.Engine.ITable table, boost.RowValue* coreRow, ushort slotId)
        {
            m_table = table;
            m_slotId = slotId;
            m_coreRow = new SelsaRen.Common.NativeRowHandle(coreRow);
            m_monitor = new object();
            // The work item holds only a WeakReference, so queuing it does not keep the row alive;
            // a row that has been collected is simply skipped.
            SelsaRen.Engine.ThreadPoolThrottler.UnsafeQueueUserWorkItemWithRetry(s_lazyInitializationCallback, new WeakReference(this));
        }


        private unsafe Row(SelsaRen.Engine.ITable table, boost.LogRecord* coreOperation, boost.RowValue* coreRow, ushort slotId, BlobDataToOperationRelation relation)
        {
            // Wraps the raw native operation so that the wrapper owns its lifetime; this differs
            // from the other constructors, which store a managed DmlLogOperation.
            m_associatedData = new CoreOperationWrapper(coreOperation);
            m_relationToOperation = relation;
            m_table = table;
            m_slotId = slotId;
            m_coreRow = new SelsaRen.Common.NativeRowHandle(coreRow);
            m_monitor = new object();
            SelsaRen.Engine.ThreadPoolThrottler.UnsafeQueueUserWorkItemWithRetry(s_lazyInitializationCallback, new WeakReference(this));
        }

        private unsafe Row(DmlLogOperation operation, boost.RowValue* coreRow, ushort slotId)
        {
            m_associatedData = operation;
            m_table = operation.Table;
            m_slotId = slotId;
            m_coreRow = new SelsaRen.Common.NativeRowHandle(coreRow);
            m_monitor = new object();
            SelsaRen.Engine.ThreadPoolThrottler.UnsafeQueueUserWorkItemWithRetry(s_lazyInitializationCallback, new WeakReference(this));
        }

        private unsafe Row(DmlLogOperation operation, boost.RowValue* coreRow, ushort slotId, BlobDataToOperationRelation relationToOperation)
        {
            m_associatedData = operation;
            m_relationToOperation = relationToOperation;
            m_table = operation.Table;
            m_slotId = slotId;
            m_coreRow = new SelsaRen.Common.NativeRowHandle(coreRow);
            m_monitor = new object();
            SelsaRen.Engine.ThreadPoolThrottler.UnsafeQueueUserWorkItemWithRetry(s_lazyInitializationCallback, new WeakReference(this));
        }

        /// <summary>
        /// Starts with an empty field set and no native row, so no work is queued. m_monitor can
        /// stay null because LazyInitialization returns before it ever uses the lock.
        /// </summary>
        private Row(SelsaRen.Engine.ITable table, Object additionalInformation, ushort slotId)
        {
            m_associatedData = additionalInformation;
            m_table = table;
            m_values = new SortedDictionary<int, SelsaRen.Engine.IField>();
            m_slotId = slotId;
        }

        public Row(SerializationInfo info, StreamingContext context)
        {
            // m_coreRow and m_monitor are not serialized and are not restored, so m_coreRow stays
            // null and lazy initialization does nothing on a deserialized row.
            Utility.DeserializeAllMembers(this, info, context);
        }

        internal BlobDataToOperationRelation RelationToOperation
        {
            get
            {
                return m_relationToOperation;
            }
        }

        internal DmlLogOperation Operation
        {
            get
            {
                // Returns null when the associated data is a CoreOperationWrapper or any other
                // non-operation object.
                return m_associatedData as DmlLogOperation;
            }
        }

        internal object AssociatedData
        {
            get
            {
                return m_associatedData;
            }
        }

        internal static unsafe Row Create(SelsaRen.Engine.ITable table, boost.RowValue* coreRow, ushort slotId)
        {
            return new Row(table, coreRow, slotId);
        }

        internal static unsafe Row Create(DmlLogOperation operation, boost.RowValue* coreRow, ushort slotId)
        {
            // This overload leaves RelationToOperation at the enum's default value.
            return new Row(operation, coreRow, slotId);
        }

        internal static unsafe Row Create(DmlLogOperation operation, boost.RowValue* coreRow, ushort slotId, BlobDataToOperationRelation relation)
        {
            return new Row(operation, coreRow, slotId, relation);
        }

        internal static unsafe Row CreateWithBeforeOperationState(DmlLogOperation operation, boost.RowValue* coreRow, ushort slotId)
        {
            return new Row(operation, coreRow, slotId, BlobDataToOperationRelation.BeforeOperation);
        }

        internal static unsafe Row CreateWithAfterOperationState(DmlLogOperation operation, boost.RowValue* coreRow, ushort slotId)
        {
            return new Row(operation, coreRow, slotId, BlobDataToOperationRelation.AfterOperation);
        }

        internal static unsafe Row CreateFromRecoveryWizard(SelsaRen.Engine.ITable table, boost.LogRecord* coreOperation, boost.RowValue* coreRow, ushort slotId, BlobDataToOperationRelation relation)
        {
            return new Row(table, coreOperation, coreRow, slotId, relation);
        }

        internal void ScheduleLazyInitialization()
        {
            // Queues one more background attempt. If the row is already converted, the attempt
            // finds m_coreRow null and does nothing.
            SelsaRen.Engine.ThreadPoolThrottler.UnsafeQueueUserWorkItemWithRetry(s_lazyInitializationCallback, new WeakReference(this));
        }

        private void LazyInitialization(bool waitForLock)
        {
            // This check runs first without the lock. It avoids taking m_monitor once conversion
            // is done, and it avoids taking a null m_monitor on rows that never had a native row.
            if (m_coreRow != null)
            {
                using (SelsaRen.Common.Lock @lock = new SelsaRen.Common.Lock(m_monitor, waitForLock))
                {
                    // When waitForLock is false and another thread holds the lock, IsLocked is
                    // false and this caller leaves the conversion to that thread.
                    if (@lock.IsLocked)
                    {
                        // This second check under the lock catches a thread that converted the row
                        // while this one was waiting. For example, if the background item converts
                        // first, an accessor that was blocked on Count finds null here and skips
                        // the conversion.
                        if (m_coreRow != null)
                        {
                            CreateValuesFromCoreRow();
                            // Clearing the field marks the conversion as done and drops this row's
                            // reference to the native row.
                            m_coreRow = null;
                        }
                    }
                }
            }
        }

        private void LazyInitialization()
        {
            LazyInitialization(true);
        }

        private void ScheduledLazyInitialization()
        {
            LazyInitialization(false);
        }

        private static void InvokeLazyInitializationWorkMethod(object state)
        {
            // Target is null once the row has been collected, and then nothing is done. The
            // background attempt never blocks on the lock.
            Row row = (state as WeakReference).Target as Row;
            if (!object.ReferenceEquals(row, null))
                row.LazyInitialization(false);
        }

        /// <summary>
        /// A single static delegate is reused for every queued work item.
        /// </summary>
        [NonSerialized]
        private static System.Threading.WaitCallback s_lazyInitializationCallback = new System.Threading.WaitCallback(InvokeLazyInitializationWorkMethod);

        private object m_associatedData;
        private BlobDataToOperationRelation m_relationToOperation;
        private SelsaRen.Engine.ITable m_table;
        private SortedDictionary<int, SelsaRen.Engine.IField> m_values;
        private ushort m_slotId;
        [NonSerialized]
        private SelsaRen.Common.NativeRowHandle m_coreRow;
        [NonSerialized]
        private object m_monitor;


        internal partial class CoreOperationWrapper : IDisposable
        {
            /// <summary>
            /// Owns the native operation for rows created with a raw boost.LogRecord, and releases
            /// it through Dispose.
            /// </summary>
            [NonSerialized]
            private readonly SelsaRen.Common.NativeOperationHandle m_coreOperation;
            protected virtual void Dispose(bool disposing)
            {
                if (disposing)
                {
                    // The empty try with the disposal inside finally keeps a thread abort from
                    // skipping the release of the native operation.
                    try { }
                    finally { m_coreOperation.Dispose(); }
                }
            }
            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }
    }
}
