/*
 * Owns a native boost.LogRange allocation and reads the engine LogSource pointer held in its first
 * pointer-sized slot through Ptr, Ref and IsNull. Dispose(true) destroys and deletes that
 * allocation. The finalizer path calls ReleaseOnFinalize instead and does not touch the allocation
 * directly.
 */
using System;

namespace SelsaRen.Common
{
    public partial class NativeLogSourceHandle : IDisposable
    {
        private unsafe boost.LogRange* m_ptr;

        public unsafe SelsaRen.EngineCore.LogSource* Ptr
        {
            get
            {
                // Dereferences m_ptr without a null test, so callers must check IsNull first.
                return *(SelsaRen.EngineCore.LogSource**)m_ptr;
            }
        }

        public unsafe SelsaRen.EngineCore.LogSource* Ref
        {
            get
            {
                return *(SelsaRen.EngineCore.LogSource**)m_ptr;
            }
        }

        public unsafe bool IsNull
        {
            get
            {
                // Short-circuit order matters: the slot is read only after m_ptr is known to be
                // non-null.
                return m_ptr == null || *(SelsaRen.EngineCore.LogSource**)m_ptr == null;
            }
        }

        protected virtual unsafe void Dispose(bool disposing)
        {
            if (disposing)
            {
                boost.LogRange* ptr = m_ptr;
                if (ptr != null)
                {
                    // DestroyLogRange runs before delete frees the storage. m_ptr is then cleared,
                    // so a second Dispose skips both calls.
                    global::Module1.DestroyLogRange(ptr);
                    global::Module1.delete(ptr);
                }
                m_ptr = null;
            }
            else
            {
                ReleaseOnFinalize();
            }
        }

        ~NativeLogSourceHandle()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public unsafe void Reset(boost.LogRange* ptr)
        {
            // When no allocation is held, this call has no effect; otherwise ResetLogRange
            // receives both the current and the new pointer.
            boost.LogRange* current = m_ptr;
            if (current != null)
            {
                global::Module1.ResetLogRange(current, ptr);
            }
        }
    }
}
