/*
 * Owns a native block whose first pointer-sized slot holds a LogSourceRandomReader pointer; Ptr
 * and Ref both read that slot, and IsNull tests the block and the slot. Dispose(true) destroys the
 * block's contents, frees it and clears the field, while Dispose(false) hands release to
 * ReleaseNative.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;
using boost;

namespace SelsaRen.Common
{
    public partial class NativeLogReaderHandle : IDisposable
    {
        private unsafe NativeLogSourceData* m_ptr;

        public unsafe SelsaRen.EngineCore.LogSourceRandomReader* Ptr
        {
            get
            {
                // Reads through m_ptr without any check, so confirm IsNull is false before using
                // this.
                return *(SelsaRen.EngineCore.LogSourceRandomReader**)m_ptr;
            }
        }

        public unsafe SelsaRen.EngineCore.LogSourceRandomReader* Ref
        {
            get
            {
                return *(SelsaRen.EngineCore.LogSourceRandomReader**)m_ptr;
            }
        }

        public unsafe bool IsNull
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                NativeLogSourceData* data = m_ptr;
                return data == null || *(void**)data == null;
            }
        }

        protected unsafe virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                NativeLogSourceData* data = m_ptr;
                if (data != null)
                {
                    NativeMethods.DestroyLogSourceData(data);
                    // Contents are destroyed before the block is freed; freeing first would leave
                    // DestroyLogSourceData reading released memory.
                    NativeMethods.Delete((void*)data);
                }
                m_ptr = null;
            }
            else
            {
                ReleaseNative();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
