/*
 * Wraps a native filestream handle whose first slot points to a FilestreamEntry, hands that entry
 * out through Ptr and Ref, and destroys and deletes the handle on explicit disposal.
 */
using System;
using System.Security.Cryptography;
using System.Security.Policy;
using SelsaRen.EngineCore;

namespace SelsaRen.Common
{
	public partial class FilestreamEntryHandle: IDisposable
	{
		unsafe private boost.NativeFilestreamHandle* m_ptr;

		[System.Runtime.CompilerServices.IndexerName("WrappedPtr")]
		public unsafe  boost.NativeFilestreamHandle* this[boost.NativeFilestreamHandle* p]
		{
			get { return m_ptr = p; }
		}

		public unsafe SelsaRen.EngineCore.FilestreamEntry* Ptr
		{
			get { return *(SelsaRen.EngineCore.FilestreamEntry**)m_ptr; }
		}

		public unsafe SelsaRen.EngineCore.FilestreamEntry* Ref
		{
			get { return *(SelsaRen.EngineCore.FilestreamEntry**)m_ptr; }
		}

		public unsafe bool IsNull
		{
			get { return m_ptr == null || *(void**)m_ptr == null; }
		}

		protected virtual unsafe void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (m_ptr != null)
				{
					NativeModule.DestroyNativeFilestreamHandle(m_ptr);
					NativeModule.delete(m_ptr);
				}
				m_ptr = null;
			}
			else
			{
				// With disposing false, m_ptr is left as is and only ReleaseNative runs.
				ReleaseNative();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			// Cleanup has run, so the runtime is told not to finalize this object.
			GC.SuppressFinalize(this);
		}
	};
}
