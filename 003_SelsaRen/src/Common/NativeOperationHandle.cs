/*
 * Holds a native boost.LogRecord and exposes the engine LogOperation pointer stored in its first
 * slot. It follows the same disposal pattern as the other native handles but offers no Reset. Rows
 * and update operations keep one of these while their data is still unread.
 */
using System;

namespace SelsaRen.Common
{
    public partial class NativeOperationHandle : IDisposable
    {
        private unsafe boost.LogRecord* m_ptr;

        public unsafe SelsaRen.EngineCore.LogOperation* Ptr
        {
            get
            {
                return *(SelsaRen.EngineCore.LogOperation**)m_ptr;
            }
        }

        public unsafe SelsaRen.EngineCore.LogOperation* Ref
        {
            get
            {
                return *(SelsaRen.EngineCore.LogOperation**)m_ptr;
            }
        }

        public unsafe bool IsNull
        {
            get
            {
                return m_ptr == null || *(SelsaRen.EngineCore.LogOperation**)m_ptr == null;
            }
        }

        protected virtual unsafe void Dispose(bool disposing)
        {
            if (disposing)
            {
                boost.LogRecord* ptr = m_ptr;
                if (ptr != null)
                {
                    global::Module1.DestroyLogRecord(ptr);
                    // The record is destroyed and then its storage is deleted. Nulling m_ptr
                    // afterwards keeps a second Dispose from freeing it twice.
                    global::Module1.delete(ptr);
                }
                m_ptr = null;
            }
            else
            {
                ReleaseOnFinalize();
            }
        }

        ~NativeOperationHandle()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
