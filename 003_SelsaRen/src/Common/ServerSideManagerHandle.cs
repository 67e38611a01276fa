/*
 * Owns a native server-side manager handle, reads the ServerSideManager pointer from its first
 * slot via Ptr or Ref, and on Dispose destroys then deletes the handle exactly once.
 */
using System;
using System.Security.Cryptography;
using System.Security.Policy;
using SelsaRen.EngineCore;

namespace SelsaRen.Common
{
	public partial class ServerSideManagerHandle: IDisposable
	{
		unsafe private boost.NativeServerSideManagerHandle* m_ptr;

		[System.Runtime.CompilerServices.IndexerName("WrappedPtr")]
		public unsafe  boost.NativeServerSideManagerHandle* this[boost.NativeServerSideManagerHandle* p]
		{
			// Wrapping happens by reading this indexer: p becomes m_ptr and is returned, e.g.
			// handle[p] == p.
			get { return m_ptr = p; }
		}

		public unsafe SelsaRen.EngineCore.ServerSideManager* Ptr
		{
			get { return *(SelsaRen.EngineCore.ServerSideManager**)m_ptr; }
		}

		public unsafe SelsaRen.EngineCore.ServerSideManager* Ref
		{
			get { return *(SelsaRen.EngineCore.ServerSideManager**)m_ptr; }
		}

		public unsafe bool IsNull
		{
			// True when no handle is held or the handle holds a null ServerSideManager pointer.
			get { return m_ptr == null || *(void**)m_ptr == null; }
		}

		protected virtual unsafe void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (m_ptr != null)
				{
					NativeModule.DestroyNativeServerSideManagerHandle(m_ptr);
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
