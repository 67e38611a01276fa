using System;

namespace SelsaRen.Common
{
	/// <summary>
	/// This class uses classes that should be transparent to
	/// interop, but since value type contamination is
	/// present, it is set not blitable in logic, so that it can be
	/// instantiated in the contaminated dlls.
	/// </summary>
	public class CpuCacheLineSeparator
	{
		/// <summary>
		/// Guid object of dummy type
		/// </summary>
		private Guid dummy0;
		
		/// <summary>
		/// Guid object of dummy type
		/// </summary>
		private Guid dummy1;
		
		/// <summary>
		/// Guid object of dummy type
		/// </summary>
		private Guid dummy2;
		
		/// <summary>
		/// Guid object of dummy type
		/// </summary>
		private Guid dummy3;
	}
}
