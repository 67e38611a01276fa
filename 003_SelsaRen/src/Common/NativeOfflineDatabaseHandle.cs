/*
 * Wraps a native boost.OfflineMetadata allocation whose first pointer-sized slot holds the engine
 * OfflineDatabase pointer. OfflineDatabase reaches the engine object through this handle. An
 * explicit Dispose destroys and deletes the allocation, while finalization goes through
 * ReleaseOnFinalize.
 */
using System;

namespace SelsaRen.Common
{
    public partial class NativeOfflineDatabaseHandle : IDisposable
    {
        private unsafe boost.OfflineMetadata* m_ptr;

        public unsafe SelsaRen.EngineCore.OfflineDatabase* Ptr
        {
            get
            {
                // Ptr and Ref both return the pointer stored in the first slot. Neither checks
                // m_ptr, so IsNull must be checked beforehand.
                return *(SelsaRen.EngineCore.OfflineDatabase**)m_ptr;
            }
        }

        public unsafe SelsaRen.EngineCore.OfflineDatabase* Ref
        {
            get
            {
                return *(SelsaRen.EngineCore.OfflineDatabase**)m_ptr;
            }
        }

        public unsafe bool IsNull
        {
            get
            {
                // This is true either when no allocation is held or when the allocation is held
                // but stores a null engine pointer.
                return m_ptr == null || *(SelsaRen.EngineCore.OfflineDatabase**)m_ptr == null;
            }
        }

        protected virtual unsafe void Dispose(bool disposing)
        {
            if (disposing)
            {
                boost.OfflineMetadata* ptr = m_ptr;
                if (ptr != null)
                {
                    // Destroy-then-delete order; clearing m_ptr afterwards makes repeated Dispose
                    // calls harmless.
                    global::Module1.DestroyOfflineMetadata(ptr);
                    global::Module1.delete(ptr);
                }
                m_ptr = null;
            }
            else
            {
                // The finalizer reaches this branch because Dispose() suppresses finalization only
                // after an explicit disposal.
                ReleaseOnFinalize();
            }
        }

        ~NativeOfflineDatabaseHandle()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public unsafe void Reset(boost.OfflineMetadata* ptr)
        {
            boost.OfflineMetadata* current = m_ptr;
            if (current != null)
            {
                // This acts only when an allocation exists, so Reset on a disposed handle does
                // nothing.
                global::Module1.ResetOfflineMetadata(current, ptr);
            }
        }
    }
}
