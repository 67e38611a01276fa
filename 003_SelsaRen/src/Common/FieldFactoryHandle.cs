/*
 * Holds a native field factory handle, reads the FieldFactory pointer stored in its first slot
 * through Ptr or Ref, and releases the handle on Dispose.
 */
using System;
using System.Security.Cryptography;
using System.Security.Policy;
using SelsaRen.Log;

namespace SelsaRen.Common
{
	public partial class FieldFactoryHandle: IDisposable
	{
		unsafe private boost.NativeFieldFactoryHandle* m_ptr;

		[System.Runtime.CompilerServices.IndexerName("WrappedPtr")]
		public unsafe  boost.NativeFieldFactoryHandle* this[boost.NativeFieldFactoryHandle* p]
		{
			get { return m_ptr = p; }
		}

		public unsafe SelsaRen.Log.FieldFactory* Ptr
		{
			// Dereferences m_ptr with no check, so IsNull must be false before this is read.
			get { return *(SelsaRen.Log.FieldFactory**)m_ptr; }
		}

		public unsafe SelsaRen.Log.FieldFactory* Ref
		{
			get { return *(SelsaRen.Log.FieldFactory**)m_ptr; }
		}

		public unsafe bool IsNull
		{
			get { return m_ptr == null || *(void**)m_ptr == null; }
		}

		protected virtual unsafe void Dispose(bool disposing)
		{
			if (disposing)
			{
				// DestroyNativeFieldFactoryHandle runs before delete on the same pointer; m_ptr is
				// then cleared so a repeat Dispose skips both calls.
				if (m_ptr != null)
				{
					NativeModule.DestroyNativeFieldFactoryHandle(m_ptr);
					NativeModule.delete(m_ptr);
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
	};
}
