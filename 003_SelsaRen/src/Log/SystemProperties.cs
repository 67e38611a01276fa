using SelsaRen.Engine;
using SelsaRen.EngineCore;

namespace SelsaRen.Log
{
    /// <summary>
    /// This class parses eco_prop structure from unmanaged C++ code and reads the information  required 
    /// by higher layers of the system.
    /// </summary>
    public sealed class SystemProperties : ISystemProperties
	{
        /// <summary>
        /// A factory method that gives a new instance of the class. At the moment, to many expensive 
        /// operations are done, so that caching the result of this methods into a field of an outer instance 
        /// is the recommended way.
        /// </summary>
		/// <returns>An instance of the class.</returns>
		public static SystemProperties Instance()
		{
		    // Each call builds a new instance; nothing is cached here. Callers should keep the
		    // result rather than call this again.
		    return new SystemProperties();
		}

        /// <summary>
        /// The constructor is private, so Instance is the only way to create this class.
        /// </summary>
        private SystemProperties()
        {
        }
    }
}
