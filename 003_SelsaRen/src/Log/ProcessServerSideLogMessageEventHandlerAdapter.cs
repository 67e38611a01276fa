/*
 * Mirrors a 16-byte native handler object so it can be held by value, with copying and destruction
 * of its contents done by native routines.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using SelsaRen.Log;

namespace SelsaRen.Log
{
    [StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass, MiscellaneousBits(65), DebugInfoInPDB]
    internal unsafe struct ProcessServerSideLogMessageEventHandlerAdapter
	{
        /// <summary>
        /// Only the first 8 bytes are named here; Size reserves the rest.
        /// </summary>
        private long m_handler;

		public static void CopyNative(ProcessServerSideLogMessageEventHandlerAdapter* target, ProcessServerSideLogMessageEventHandlerAdapter* source)
		{
			NativeMethods.CopyLogMessageHandler(target, source);
		}

		public static void DisposeNative(ProcessServerSideLogMessageEventHandlerAdapter* adapter)
		{
			NativeMethods.DestroyLogMessageHandler(adapter);
		}
    }
}
