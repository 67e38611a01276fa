using System;
using System.Runtime.InteropServices;

namespace SelsaRen.Common
{
    public partial class BinaryDataRef : IDisposable
    {
        private unsafe boost.NativeBinaryData* m_ptr;

        /// <summary>
        /// With true, the native object is released and m_ptr is cleared, so calling Dispose again
        /// does nothing. With false, only ReleaseNative runs.
        /// </summary>
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                boost.NativeBinaryData* ptr = m_ptr;
                if (ptr != null)
                {
                    // DestroyNativeBinaryData must run before delete, because ptr is invalid once its
                    // memory has been freed.
                    global::Module1.DestroyNativeBinaryData(ptr);
                    global::Module1.delete((void*)ptr);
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

        public unsafe BinaryData* Ptr
        {
            get
            {
                // Reads the first eight bytes of the native object as the pointer. m_ptr is not
                // checked here, so check IsNull first.
                return (BinaryData*)*(long*)m_ptr;
            }
        }

        public unsafe BinaryData* Ref
        {
            get {
                return (BinaryData*)*(long*)m_ptr;
            }
        }

        public unsafe bool IsNull
        {
            get
            {
                // True when m_ptr is null, which is the case after Dispose, or when the stored
                // pointer is zero.
                return m_ptr == null || *(long*)m_ptr == 0;
            }
        }
    }
}
