/*
 * Owns a native block whose first pointer-sized slot holds a NativeTableDataReader pointer, read
 * by both Ptr and Ref. Reset passes a new reader into the existing block, IsNull checks both block
 * and slot, and Dispose(true) destroys then frees the block and clears the field.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;
using boost;

namespace SelsaRen.Common
{
    public partial class NativeTableReaderHandle : IDisposable
    {
        private unsafe NativeTableData* m_ptr;

        unsafe public void Reset(SelsaRen.EngineCore.NativeTableDataReader* ptr)
        {
            NativeTableData* data = m_ptr;
            // With no block, Reset does nothing, so a disposed handle ignores the new reader.
            if (data != null)
            {
                NativeMethods.ResetTableData(data, ptr);
            }
        }

        public unsafe SelsaRen.EngineCore.NativeTableDataReader* Ptr
        {
            get
            {
                return *(SelsaRen.EngineCore.NativeTableDataReader**)m_ptr;
            }
        }

        public unsafe SelsaRen.EngineCore.NativeTableDataReader* Ref
        {
            get
            {
                return *(SelsaRen.EngineCore.NativeTableDataReader**)m_ptr;
            }
        }

        public unsafe bool IsNull
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                NativeTableData* data = m_ptr;
                // True when the block is gone, as after Dispose, or when its reader slot is null.
                return data == null || *(void**)data == null;
            }
        }

        protected unsafe virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                NativeTableData* data = m_ptr;
                if (data != null)
                {
                    NativeMethods.DestroyTableData(data);
                    NativeMethods.Delete((void*)data);
                }
                // Clearing the field makes a second Dispose call skip the native calls instead of
                // freeing the block twice.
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
