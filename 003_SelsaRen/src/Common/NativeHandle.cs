/*
 * Wraps a native shared handle whose first pointer-sized slot holds a SharedMemProtocol pointer.
 * Ptr and Ref read that slot, the Reset overloads pass the handle to Module1 helpers, and Dispose
 * destroys and then frees the native handle.
 */
using System;

using SelsaRen.EngineCore.ServerSide;

namespace SelsaRen.Common
{
    public unsafe partial class NativeHandle : IDisposable
    {
        private boost.SharedHandle* m_ptr;

        public void Reset()
        {
            if (m_ptr != null)
                global::Module1.ResetSharedHandle(m_ptr);
        }

        /// <summary>
        /// Does nothing when no handle is held, so the given pointer is then ignored.
        /// </summary>
        public void Reset(boost.SharedHandle* ptr)
        {
            if (m_ptr != null)
                global::Module1.ResetSharedHandle(m_ptr, ptr);
        }

        /// <summary>
        /// Dereferences m_ptr without a check, so m_ptr must be non-null; IsNull tests m_ptr before
        /// it reads Ptr.
        /// </summary>
        public SharedMemProtocol* Ptr { get { return *(SharedMemProtocol**)m_ptr; } }

        public SharedMemProtocol* Ref { get { return *(SharedMemProtocol**)m_ptr; } }

        /// <summary>
        /// Check if shared memory ptr is initialized to some valid object
        /// </summary>
        public bool IsNull { get { return (m_ptr == null || Ptr == null); } }

        protected virtual void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                if (m_ptr != null)
                {
                    // The handle is destroyed before its memory is deleted, so the delete never
                    // frees a handle that is still live.
                    global::Module1.DestroySharedHandle(m_ptr);
                    global::Module1.delete((void*)m_ptr);
                }
                // Clearing the pointer makes a second Dispose skip the native calls instead of
                // freeing the memory twice.
                m_ptr = null;
            }
            else
            {
                ReleaseUnmanaged();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
