/*
 * Represents a row update read from the log, holding the clustered key together with before and
 * after Row objects, all built in the constructor. The Row accessors wait for lazy initialization,
 * and ColumnIds is computed separately through LazyInitializeColumnIds.
 * ApplicablePrepareBlobFieldHintSetVirt combines the reading-hint flags with a comparison of the
 * two rows. It decides column by column whether blob data is prepared for the before state or the
 * after state.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System;

namespace SelsaRen.Log
{
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    [Serializable]
    public sealed partial class UpdateRowOperation : DmlLogOperation
    {
        public List<int> ColumnIds
        {
            get
            {
                // Column ids have their own lazy path, separate from the lock-guarded
                // initialization used by the Row properties.
                LazyInitializeColumnIds();
                return m_columnIds;
            }
        }

        public Row RowBefore
        {
            get
            {
                LazyInitializationWaitForLock();
                return m_preRow;
            }
        }

        public Row RowAfter
        {
            get
            {
                LazyInitializationWaitForLock();
                return m_postRow;
            }
        }

        public override object Accept(IDmlLogOperationVisitor visitor)
        {
            return visitor.Visit(this);
        }

        public override object Accept(ILogOperationVisitor visitor)
        {
            return SelsaRen.Common.VisitorPatternHelper.AcceptVisitor<ILogOperation, UpdateRowOperation, object>(this, visitor);
        }

        public bool PartiallyReconstructed
        {
            get
            {
                return false;
            }
        }

        public Row ClusteredKey
        {
            get
            {
                LazyInitializationWaitForLock();
                return m_clusteredKey;
            }
        }

        internal unsafe UpdateRowOperation(ILogOperationSource source, SelsaRen.EngineCore.LSN* coreDeleteLsn, SelsaRen.EngineCore.LSN* corePreviousLsn, SelsaRen.EngineCore.TransactionId* coreTransactionId,
                                    SelsaRen.EngineCore.PageId* corePageId, ushort slotId, boost.RowValue* clusteredKey, boost.RowValue* deleteRow, boost.RowValue* insertRow,
                                    SelsaRen.Engine.ITable table, LogReadingHint readingHint)
            : base(source, coreDeleteLsn, corePreviousLsn, coreTransactionId, DmlOperationType.Update, corePageId, slotId, table, readingHint)
        {
            // The rows are built immediately from the three native row values, with the clustered
            // key first, then the deleted image, then the inserted image.
            CreateRows(clusteredKey, deleteRow, insertRow, slotId);
        }


        [OnDeserializing]
        internal new void OnDeserializingMethod(StreamingContext context)
        {
            // Constructors do not run during deserialization, so the lock object is recreated here
            // before lazy initialization can use it.
            m_monitor = new object();
        }

        protected override bool IsInitializedDirty()
        {
            // This returns true only when the native operation is gone and the column ids have
            // already been computed. While m_columnIds is null, for instance right after
            // deserialization, it returns false.
            return m_coreOperation == null && m_columnIds != null;
        }

        protected override void LazyInitializationNoLock()
        {
            if (m_coreOperation != null)
                ReadCoreOperation();
        }

        protected override bool ApplicablePrepareBlobFieldHintSetVirt(BlobDataToOperationRelation relation, int columnId)
        {
            // The LoadAllIfValueChanges branch can return false or true early; in the other cases
            // control falls through to the pre-row and post-row hint checks below.
            if ((ReadingHint & LogReadingHint.UpdateOperationLoadAllIfValueChanges) == LogReadingHint.UpdateOperationLoadAllIfValueChanges)
            {
                // The Row indexer returns null for a missing column, and it waits on that row's
                // lazy initialization.
                Field fieldBefore = m_preRow == null ? null : m_preRow[columnId] as Field;
                Field fieldAfter = m_postRow == null ? null : m_postRow[columnId] as Field;

                bool beforeIsNull = object.ReferenceEquals(fieldBefore, null);
                bool afterIsNull = object.ReferenceEquals(fieldAfter, null);

                if (beforeIsNull)
                {
                    // A column missing from the before image is never prepared for the before
                    // state. If it is missing from both images, it is not prepared for either
                    // state.
                    if (relation == BlobDataToOperationRelation.BeforeOperation)
                        return false;
                    if (afterIsNull)
                        return false;
                }
                else if (afterIsNull)
                {
                    // The rule is symmetric: a column missing from the after image is not prepared
                    // for the after state.
                    if (relation == BlobDataToOperationRelation.AfterOperation)
                        return false;
                }
                else if (!Column.IsOldBlobType(fieldBefore.Type) && !Column.IsOldBlobType(fieldAfter.Type))
                {
                    // When in-row data is equal, the column returns false. For example, with the
                    // hint set to LoadAllIfValueChanges plus LoadPostRowData and relation
                    // AfterOperation, an unchanged column gives false, while a changed one falls
                    // through and gives true.
                    if (fieldBefore.InRowDataEquals(fieldAfter))
                        return false;
                }
                else
                {
                    // When either field has an old blob type, in-row comparison is skipped and the
                    // column is always prepared.
                    return true;
                }
            }

            // Each relation is paired only with its own flag: BeforeOperation with LoadPreRowData,
            // and AfterOperation with LoadPostRowData.
            if ((relation == BlobDataToOperationRelation.BeforeOperation) &&
                    ((ReadingHint & LogReadingHint.UpdateOperationLoadPreRowData) == (LogReadingHint.UpdateOperationLoadPreRowData)))
                return true;
            if (relation == BlobDataToOperationRelation.AfterOperation &&
                    ((ReadingHint & LogReadingHint.UpdateOperationLoadPostRowData) == (LogReadingHint.UpdateOperationLoadPostRowData)))
                return true;
            return false;
        }

        private void LazyReadCoreOperation()
        {
            if (m_coreOperation != null)
                ReadCoreOperation();
        }

        [NonSerialized]
        private SelsaRen.Common.NativeOperationHandle m_coreOperation;
        [NonSerialized]
        private List<int> m_columnIds;

        /// <summary>
        /// The Row fields are serialized, but m_coreOperation and m_columnIds are not.
        /// </summary>
        private Row m_clusteredKey;
        private Row m_preRow;
        private Row m_postRow;
        private bool m_partiallyReconstructed;
    }
}
