/*
 * Wraps a native LogReadResult pointer whose first pointer-sized slot holds a Blob pointer,
 * exposes that Blob through Ptr and Ref, and frees the native object when disposed.
 */
using System;
using System.Security.Cryptography;
using System.Security.Policy;
using SelsaRen.EngineCore;

namespace SelsaRen.Common
{
	public partial class BlobHandle: IDisposable
	{
		unsafe private boost.LogReadResult* m_ptr;

		[System.Runtime.CompilerServices.IndexerName("WrappedPtr")]
		public unsafe  boost.LogReadResult* this[boost.LogReadResult* p]
		{
			// Reading this indexer stores p as the wrapped pointer and returns it.
			get { return m_ptr = p; }
		}

		public unsafe SelsaRen.EngineCore.Blob* Ptr
		{
			get { return *(SelsaRen.EngineCore.Blob**)m_ptr; }
		}

		public unsafe SelsaRen.EngineCore.Blob* Ref
		{
			get { return *(SelsaRen.EngineCore.Blob**)m_ptr; }
		}

		public unsafe bool IsNull
		{
			// Short-circuits so the inner slot is read only when m_ptr is set.
			get { return m_ptr == null || *(void**)m_ptr == null; }
		}

		protected virtual unsafe void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (m_ptr != null)
				{
					NativeModule.DestroyLogReadResult(m_ptr);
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
