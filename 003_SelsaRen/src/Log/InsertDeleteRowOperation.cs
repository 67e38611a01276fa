/*
 * Shared base for insert and delete log operations, which keep their rows in a SortedDictionary
 * keyed by slot id. Every public accessor first calls LazyInitializationWaitForLock. That call
 * reads the native operation through ReadCoreOperation, using the relation the subclass supplies,
 * so enumeration order follows ascending slot id.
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
    public abstract partial class InsertDeleteRowOperation : DmlLogOperation
    {
        public uint RowCount
        {
            get
            {
                LazyInitializationWaitForLock();
                // The dictionary count is cast to uint; a count of 0 means the operation carried
                // no rows.
                return (uint)m_rows.Count;
            }
        }


        public virtual IEnumerator GetEnumerator()
        {
            LazyInitializationWaitForLock();
            return m_rows.Values.GetEnumerator();

        }

        public SortedDictionary<ushort, Row>.KeyCollection SlotIds
        {
            get
            {
                LazyInitializationWaitForLock();
                return m_rows.Keys;
            }
        }

        public SortedDictionary<ushort, Row>.ValueCollection Rows
        {
            get
            {
                LazyInitializationWaitForLock();
                return m_rows.Values;
            }
        }

        public Row this[ushort slotId]
        {
            get
            {
                LazyInitializationWaitForLock();
                // A slot id that is not present yields null instead of throwing.
                if (m_rows.ContainsKey(slotId))
                {
                    return m_rows[slotId];
                }
                return null;
            }
        }

        [OnDeserializing]
        internal new void OnDeserializingMethod(StreamingContext context)
        {
            // Deserialization does not run constructors, so the lock object used by lazy
            // initialization has to be recreated here.
            m_monitor = new object();
        }

        protected override bool IsInitializedDirty()
        {
            // This returns true once no native operation handle is held. It is also true after
            // deserialization, because m_coreOperation is [NonSerialized].
            return m_coreOperation == null;
        }

        protected override void LazyInitializationNoLock()
        {
            if (m_coreOperation != null)
            {
                // The subclass decides whether the rows are read as before-operation or
                // after-operation data.
                ReadCoreOperation(GetBlobDataRelation());
            }
        }

        protected abstract BlobDataToOperationRelation GetBlobDataRelation();

        private void LazyReadCoreOperation()
        {
            if (m_coreOperation != null)
            {
                ReadCoreOperation(GetBlobDataRelation());
            }
        }

        [NonSerialized]
        private SelsaRen.Common.NativeOperationHandle m_coreOperation;
        /// <summary>
        /// This field is serialized, unlike the native handle, so rows that were already read
        /// survive a round trip.
        /// </summary>
        private SortedDictionary<ushort, Row> m_rows;
    }
}
