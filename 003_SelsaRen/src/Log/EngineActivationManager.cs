using System;
using System.Runtime.InteropServices;
using SelsaRen.Activation;
using SelsaRen.Engine;
using SelsaRen.Log;
using SelsaRen.EngineCore;

namespace SelsaRen.Log
{
	/// <summary>
	/// A class that will activate/deactivate some module of the SQL Log or SQL backup. It is responsible for contacting SelsaRen to determine if
	/// the activation of the module is valid. This class extends HardActivationManager class which implements core activation algorithm
	/// but it is very difficult to use for developers because it requires implementation of host-dependent classes from outside. This
	/// class uses such classes implemented in core DLLs, so it incorporates these classes inside itself and increases simplicity of usage.
	/// </summary>
	/// <example>
	/// <code lang="CS">
	///	using System;
	///
	///	using SelsaRen.Engine;
	///	using SelsaRen.Log.Api.ActivationManager
	///
	///	namespace UsageExample
	///	{
	///		/// <summary>
	///		/// Usage example for the ManagedActivationManager class
	///		/// </summary>
	///		public class UsageExample
	///		{
	///			public static void Main(string[] args)
	///			{
	///				Console.WriteLine("SelsaRen Log usage example");
	///				EngineActivationManager activationManager = new EngineActivationManager();
	///
	///				string output;
	///				bool checkResult = activationManager.Check(
	///					ActivationManager.LogModuleName,
	///					ActivationManager.FreeVersion,
	///					out output
	///					);
	///
	///				if (checkResult)
	///					Console.WriteLine("Check passed. Output is: \"{0}\"", output);
	///				else
	///					Console.WriteLine("Check failed. Output is: \"{0}\"", output);
	///
	///				bool fetchResult = activationManager.Fetch(
	///					ActivationManager.LogModuleName,
	///					ActivationManager.FreeVersion,
	///					out output
	///					);
	///
	///				if (fetchResult)
	///					Console.WriteLine("Fetch passed. Output is: \"{0}\"", output);
	///				else
	///					Console.WriteLine("Fetch failed. Output is: \"{0}\"", output);
	///			}
	///		}
	///	} 
	///	</code>
	/// </example>
	public class EngineActivationManager : ActivationManager, IDisposable
	{
		#region Fields
		/// <summary>
		/// The connection handle is disposed only through Dispose(true); no finalizer is declared,
		/// so if Dispose is never called this handle is not released here.
		/// </summary>
		readonly SelsaRen.Common.ConnectionHandle m_connection;
		bool m_localActivation;
		#endregion

		#region Methods

		public void ReleaseActivation()
		{
		}

		/// <summary>
		/// Only the managed connection handle is released, and only on the explicit dispose path.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposed)
		{
			if (disposed)
			{
				try
				{
				}
				finally
				{
					((IDisposable)m_connection).Dispose();
				}
			}
		}

		/// <summary>Releases all unmanaged and managed resources.</summary>
		public override sealed void Dispose()
		{
			// Finalization is suppressed because all cleanup already happened in Dispose(true).
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion
	}
}
