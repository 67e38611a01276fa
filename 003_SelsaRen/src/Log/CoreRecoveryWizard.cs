using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using SelsaRen.Engine;
using SelsaRen.EngineCore;

namespace SelsaRen.Log
{
	/// <summary>
	/// A class used to recover deleted rows from data sources.
	/// The purpose of this class is do the actual work, not to provide user interface.
	/// </summary>
	internal sealed class CoreRecoveryWizard : IDisposable
	{
		/// <summary>
		/// Upper bound on the number of existing operations kept in the cache.
		/// </summary>
		private static int EXISTING_OPERATIONS_CACHE_SIZE = 10000;

		private RecoveryProgressEventHandler m_recoveryProgressDelegate;

		/// <summary>
		/// the delegate the raises every so often to let us know to check if parent wants
		/// us to exit.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public delegate bool CheckRecoveryStopEventHandler(CoreRecoveryWizard wizard);

		/// <summary>
		/// the delegate that report of the recovery progress to UI
		/// </summary>
		public delegate void RecoveryProgressEventHandler(CoreRecoveryWizard wizard, double percentageDone, ulong rowsRecovered, uint objectsRecovered);
		private CheckRecoveryStopEventHandler m_checkRecoveryStopDelegate;

		// The database we work against
		private Database m_db;

		// A monitor object used to synchronize methods
		private object m_monitor;

		/// <summary>
		/// Occurs after recovery of specified percentage of storage is complete
		/// </summary>
		public event RecoveryProgressEventHandler OnRecoveryProgress
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { m_recoveryProgressDelegate = (RecoveryProgressEventHandler)Delegate.Combine(m_recoveryProgressDelegate, value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { m_recoveryProgressDelegate = (RecoveryProgressEventHandler)Delegate.Remove(m_recoveryProgressDelegate, value); }
		}

		/// <summary>
		/// Raises OnRecoveryProgress event
		/// </summary>
		protected void
		raise_OnRecoveryProgress(CoreRecoveryWizard wizard, double percentageDone, ulong rowsRecovered, uint objectsRecovered)
		{
			// Copies the delegate into a local first so a handler removed on another thread
			// between the check and the call cannot produce a null invocation.
			RecoveryProgressEventHandler recoveryProgressDelegate = this.m_recoveryProgressDelegate;
			if (recoveryProgressDelegate != null)
			{
				recoveryProgressDelegate(wizard, percentageDone, rowsRecovered, objectsRecovered);
			}
		}

		/// <summary>
		/// Occurs when the recovery checks whether it should stop
		/// </summary>
		public event CheckRecoveryStopEventHandler OnCheckRecoveryStop
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { m_checkRecoveryStopDelegate = (CheckRecoveryStopEventHandler)Delegate.Combine(m_checkRecoveryStopDelegate, value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { m_checkRecoveryStopDelegate = (CheckRecoveryStopEventHandler)Delegate.Remove(m_checkRecoveryStopDelegate, value); }
		}

		/// <summary>
		/// Raises OnCheckRecoveryStop event
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		protected bool raise_OnCheckRecoveryStop(CoreRecoveryWizard wizard)
		{
			// Uses a local copy for the same reason as the progress event.
			CheckRecoveryStopEventHandler checkRecoveryStopDelegate = this.m_checkRecoveryStopDelegate;
			if (checkRecoveryStopDelegate != null)
			{
				return checkRecoveryStopDelegate(wizard);
			}
			// With no subscriber the recovery is never asked to stop.
			return false;
		}

		internal CoreRecoveryWizard(Database database)
		{
			m_db = database;
			m_monitor = new object();
		}

		unsafe internal static void RedirectVisit(SelsaRen.Engine.ITableVisitor visitor, DataSource dataSource, boost.TableRowId* coreTable)
		{
			// Reads the first 8 bytes of the native row id; zero means there is no table, so the
			// visitor is not called.
			if (*(long*)coreTable != 0L)
			{
				visitor.Visit((ITable)dataSource.GetExistingObject(coreTable));
			}
		}

		unsafe internal static void RedirectVisit(SelsaRen.Engine.IRowVisitor visitor, DataSource dataSource, boost.RowValue* coreRow)
		{
			// The first pointer in the native row value is the engine row; a null pointer means no
			// row, and the visitor is skipped.
			SelsaRen.EngineCore.Row* coreRow_ = *((SelsaRen.EngineCore.Row**)coreRow);
			if (coreRow_ != null)
			{
				// The row pointer is reinterpreted as a table row id to find the managed table
				// already created for it.
				visitor.Visit(Row.Create((ITable)dataSource.GetExistingObject((boost.TableRowId*)coreRow_), 
					coreRow,
					0)
					);
			}
		}

		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool dispose)
		{
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		~CoreRecoveryWizard()
		{
			Dispose(false);
		}
	}

	/// <summary>
	/// A library that contains class for settings engine diagnostic configuration
	/// Use to get log data and message appropriate with the diagnostic level set
	/// </summary>
	public sealed partial class CoreLogger : IDisposable
	{
		public void Trace(string format, params object[] arguments)
		{
		}

		public void Debug(string format, params object[] arguments)
		{
		}

		/// <summary>
		/// Trace and Debug messages are dropped here, and only Info and higher levels are
		/// forwarded.
		/// </summary>
		public void Message(LogMessageLevel level, string format, params object[] arguments)
		{
			switch (level)
			{
				case LogMessageLevel.Trace :
					break;
				case LogMessageLevel.Debug :
					break;
				case LogMessageLevel.Info :
					Info(format, arguments);
					break;
				case LogMessageLevel.Warn :
					Warn(format, arguments);
					break;
				case LogMessageLevel.Error :
					Error(format, arguments);
					break;
				case LogMessageLevel.Fatal :
					// fatal
					Fatal(format, arguments);
					break;
				// An unrecognised level is logged as an error first, and the original message is
				// then written at error level so it is not lost.
				default: // unknown levels assumed error
					Error("Unknown log level {0}, assuming error", new object[] { level });
					Error(format, arguments);
					break;
			}
		}

		internal CoreLogger() {}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		~CoreLogger()
		{
			Dispose(false);
		}

		/// <summary>
		/// The log engine is uninitialized on both the Dispose and finalizer paths. Because Dispose
		/// suppresses finalization, it runs once per instance.
		/// </summary>
		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool dispose)
		{
			if (dispose)
			{
				CoreEngineer.UninitializeLogEngine();
			}
			else
			{
				CoreEngineer.UninitializeLogEngine();
			}
		}
	}
}
