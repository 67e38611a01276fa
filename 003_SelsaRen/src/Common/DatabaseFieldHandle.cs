/*
 * Owns a native field pointer: Ptr and Ref read its first word as a DatabaseField pointer, IsNull
 * tests the pointer and that word, and Dispose destroys and frees it once.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using SelsaRen.EngineCore;

namespace SelsaRen.Common
{
    public partial class DatabaseFieldHandle
        : IDisposable
    {
			private unsafe boost.NativeField* m_ptr;

			[IndexerName("WrappedPtr")]
			public unsafe boost.NativeField* this[boost.NativeField* index]
			{
				get
				{
					return m_ptr;
				}
			}

			public unsafe DatabaseField* Ptr
			{
				get
				{
					return *(DatabaseField**)m_ptr;
				}
			}

			public unsafe DatabaseField* Ref
			{
				get
				{
					return *(DatabaseField**)m_ptr;
				}
			}

			public unsafe bool IsNull
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					boost.NativeField* field = m_ptr;
					// The short-circuit keeps a null wrapper from being dereferenced.
					return field == null || *(long*)field == 0L;
				}
			}

        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				boost.NativeField* field = m_ptr;
				if (field != null)
				{
					Module1.DestroyNativeField(field);
					Module1.delete(field);
				}
				// Clearing the pointer makes a repeated Dispose skip the native release.
				m_ptr = null;
			}
			else
			{
				ReleaseNative();
			}
		}

        public void Dispose()
        {
            this.Dispose(disposing: true);
            // The native memory is already released here, so the finalizer is skipped.
            GC.SuppressFinalize(this);
        }
    }
}
