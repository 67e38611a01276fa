using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using SelsaRen.Engine;

namespace SelsaRen.Log
{
    /// <summary>
    /// An exception that occurred during file coming from database engine or SelsaRen Log
    /// </summary>
    [
        Obfuscation(Exclude=true, ApplyToMembers=true), Serializable
    ]
    public class LogException : EngineException
    {
        /// <summary>
        /// Rebuilds the exception from serialized data; each sealed subclass keeps a constructor
        /// with this signature so the type survives crossing a serialization boundary.
        /// </summary>
        protected LogException(SerializationInfo info, StreamingContext context) : base(info, context)
        {}

        /// <summary>
        /// Copies the characters of the native wide string into a managed string, so the message
        /// stays valid after the native buffer is released.
        /// </summary>
        unsafe internal LogException(std.WideString* message) : base(new string(Module1.GetStringChars(message)))
        {}

        public LogException(string message, Exception innerException) : base(message, innerException)
		{}

        public LogException(string message) : base(message)
        {}
    }

	/// <summary>
	/// An exception indicating format of provided SelsaRen Log file is unrecognized
	/// </summary>
	[
		Obfuscation(Exclude=true, ApplyToMembers=true), Serializable
	]
	public sealed class UnknownFileFormatException : LogException
	{
		protected UnknownFileFormatException(SerializationInfo info, StreamingContext context) : base(info, context)
		{}
		
		internal UnknownFileFormatException(string message) : base(message)
		{}
	}

	[
		Obfuscation(Exclude=true, ApplyToMembers=true), Serializable
	]
	public sealed class InsufficientFileAccessPermissionsException : LogException
	{
		protected InsufficientFileAccessPermissionsException(SerializationInfo info, StreamingContext context) : base(info, context)
		{}

        internal InsufficientFileAccessPermissionsException(string message) : base(message)
        {}
    }

    /// <summary>
    /// An exception indicating that we can not get list of logs for remote instance
    /// because user have not proper credentials (user doesn't have role 
    /// sysadmin, serveradmin, setupadmin or securityadmin)
    /// </summary>
	[
		Obfuscation(Exclude=true, ApplyToMembers=true), Serializable
	]
	public sealed class CannotAccessLogSourceException : LogException
    {
        /// <summary>
        /// Plain fields that the serialization constructor does not restore, so after a round trip
        /// they come back as null and the default value.
        /// </summary>
        private string m_sourceName;
        private SourceType m_sourceType;

        /// <summary>
        /// Name of log source that is not reacheable
        /// </summary>
        public string SourceName
        {
            get { return m_sourceName;}
        }

        /// <summary>
        /// Type of log sources that is not reacheable
        /// </summary>
        public SourceType SourceType
        {
            get { return m_sourceType;}
        }

		protected CannotAccessLogSourceException(SerializationInfo info, StreamingContext context) : base(info, context)
        {}

        /// <summary>
        /// The source name and type are stored only by this constructor; the other constructors
        /// leave SourceName null and SourceType at its default value.
        /// </summary>
        internal CannotAccessLogSourceException(string message, SourceType sourceType, string sourceName) : base(message)
        {
            m_sourceName = sourceName;
            m_sourceType = sourceType;
        }


		/// <summary>
		/// Builds the message from a native string without setting the source name or type.
		/// </summary>
		unsafe internal CannotAccessLogSourceException(std.WideString* message) : base(message)
		{}
    }

	/// <summary>
	/// An exception indicating that we can not open selected log 
	/// 
	/// </summary>
	[
		Obfuscation(Exclude=true, ApplyToMembers=true), Serializable
	]
	public sealed class CannotAccessDataSourceException : LogException
	{
		private string m_sourceName;
		private SourceType m_sourceType;

		/// <summary>
		/// Name of log crated from source that is not reacheable
		/// </summary>
		public string SourceName
		{
			get { return m_sourceName;}
		}

		/// <summary>
		/// Type of log that is not reacheable
		/// </summary>
		public SourceType SourceType
		{
			get { return m_sourceType;}
		}

		protected CannotAccessDataSourceException(SerializationInfo info, StreamingContext context) : base(info, context)
		{}

		/// <summary>
		/// Only this constructor records which source failed; the other constructors leave both
		/// properties at their defaults.
		/// </summary>
		internal CannotAccessDataSourceException(string message, SourceType sourceType, string sourceName) : base(message)
		{
			m_sourceName = sourceName;
			m_sourceType = sourceType;
		}

		/// <summary>
		/// Builds the message from a native string and leaves SourceName and SourceType unset.
		/// </summary>
		unsafe internal CannotAccessDataSourceException(std.WideString* message) : base(message)
		{}
	}

    /// <summary>
    /// An exception indicating that server-side components has been not installed, because
    /// user have not nessesary permissions to install them
    /// </summary>
	[
		Obfuscation(Exclude=true, ApplyToMembers=true), Serializable
	]
	public sealed class InsufficientInstallPermissionsException : LogException
    {
        protected InsufficientInstallPermissionsException(SerializationInfo info, StreamingContext context) : base(info, context)
        {}

        internal InsufficientInstallPermissionsException(string message) : base(message)
        {}
    }

    /// <summary>
    /// An exception indicating that server-side components can not be executed, because
    /// user does not have nessesary permissions to execute them.
    /// </summary>
	[
		Obfuscation(Exclude=true, ApplyToMembers=true), Serializable
	]
	public sealed class InsufficientExecPermissionsException : LogException
    {
        protected InsufficientExecPermissionsException(SerializationInfo info, StreamingContext context) : base(info, context)
        {}

        internal InsufficientExecPermissionsException(string message) : base(message)
        {}
	}

    /// <summary>
    /// An exception indicating that server-side components cannot be installed because of
    /// any reason
    /// </summary>
	[
		Obfuscation(Exclude=true, ApplyToMembers=true), Serializable
	]
	public sealed class CannotInstallServerSideComponentsException : LogException
    {
        protected CannotInstallServerSideComponentsException(SerializationInfo info, StreamingContext context) : base(info, context)
        {}

		/// <summary>
		/// Reuses the inner exception's message as its own, so the inner exception must not be null
		/// or the base call fails before construction.
		/// </summary>
		internal CannotInstallServerSideComponentsException(Exception innerException) : base(innerException.Message, innerException)
        {}

		internal CannotInstallServerSideComponentsException(string message) : base(message)
        {}
    }

    /// <summary>
    /// An exception indicating that there are not enough credentials to perform
    /// some operation on SQL Server (e.g. instance of SQL Server cannot be found or
    /// is down).
    /// </summary>
	[
		Obfuscation(Exclude=true, ApplyToMembers=true), Serializable
	]
	public sealed class InsufficientCredentialsException : LogException
    {
        protected InsufficientCredentialsException(SerializationInfo info, StreamingContext context) : base(info, context)
        {}

        /// <summary>
        /// Takes the message from the inner exception, which therefore must not be null.
        /// </summary>
        internal InsufficientCredentialsException(Exception innerException) : base(innerException.Message, innerException)
        {}

        internal InsufficientCredentialsException(string message) : base(message)
        {}
    }

    /// <summary>
    /// An exception indicating that SelsaRen Log cannot get data from
    /// log sources that are located on shares on SQL Server instance due
    /// to insufficient share access permissions. Only members of 
    /// Administrators windows group have access 
    /// </summary>
	[
		Obfuscation(Exclude=true, ApplyToMembers=true), Serializable
	]
	public sealed class CannotAccessServerSharesException : LogException
    {
        protected CannotAccessServerSharesException(SerializationInfo info, StreamingContext context) : base(info, context)
        {}

        /// <summary>
        /// Takes the message from the inner exception, which therefore must not be null.
        /// </summary>
        internal CannotAccessServerSharesException(Exception innerException) : base(innerException.Message, innerException)
        {}
        
        internal CannotAccessServerSharesException(string message) : base(message)
        {}
    }

	/// <summary>
	/// An exception indicating that calling function detected an error while it uses
	/// shered memory system capabilities
	/// </summary>
	[
		Obfuscation(Exclude=true, ApplyToMembers=true), Serializable
	]
	public sealed class SharedMemoryInitFailedException : LogException
	{
		protected SharedMemoryInitFailedException(SerializationInfo info, StreamingContext context) : base(info, context)
		{}

		internal SharedMemoryInitFailedException(string message) : base(message)
		{}
	}

	/// <summary>
	/// An exception indicating that SelsaRen Log cannot obtain shared access to SelsaRen Log
	/// Server while it uses in-system function call to it
	/// </summary>
	[
		Obfuscation(Exclude=true, ApplyToMembers=true), Serializable
	]
	public sealed class SsaFailedException : LogException
	{
		protected SsaFailedException(SerializationInfo info, StreamingContext context) : base(info, context)
		{}

		internal SsaFailedException(string message, Exception innerException) : base(message, innerException)
		{}

		internal SsaFailedException(string message) : base(message)
		{}
	}

    /// <summary>
    /// An exception indicating that current job is stopped
    /// </summary>
	[
		Obfuscation(Exclude=true, ApplyToMembers=true), Serializable
	]
	public sealed class JobCanceledException : LogException
    {
        protected JobCanceledException(SerializationInfo info, StreamingContext context) : base(info, context)
        {}

        internal JobCanceledException(string message, Exception innerException) : base(message, innerException)
        {}

        public JobCanceledException(string message) : base(message)
        {}

    }


    /// <summary>
    /// An exception indicating that operation does not exist because it has been deleted
    /// </summary>
	[
		Obfuscation(Exclude=true, ApplyToMembers=true), Serializable
	]
	public sealed class OperationDoesNotExistException : LogException
    {
        protected OperationDoesNotExistException(SerializationInfo info, StreamingContext context) : base(info, context)
        {}

        internal OperationDoesNotExistException(string message, Exception innerException) : base(message, innerException)
        {}

        public OperationDoesNotExistException(string message) : base(message)
        {}
    }

    /// <summary>
    /// Helper methods for checking log sources and for serialization
    /// </summary>
    public sealed partial class Utility : IDisposable
    {
        /// <summary>
        /// A value in the report used to indicate value isn't available, i.e.
        /// file_id for a file which doesn't exist anymore
        /// </summary>
        static internal string NA_STRING = "N/A";

        /// <summary>
        /// A value in the report used to indicate a NULL value
        /// </summary>
        static internal string NULL_STRING = "NULL";

        /// <summary>
        /// Checks whether sources belongs to the specified data source or exist at all
        /// </summary>
        /// <param name="database">Data source who's sources should be checked</param>
        /// <param name="sources">List of sources that should be checked</param>
        /// <remarks>Throws CannotAccessDataSourceException exception</remarks>
        public static void CheckSources(Database database, IEnumerable<SourceProperties> sources)
        {
            // Checks one source at a time and stops at the first one that throws, so later sources
            // in the sequence are not checked.
            foreach (SourceProperties source in sources)
                CheckSource(database, source.Type, source.FileName);
        }

        public static void SerializeAllMembers(object @object, SerializationInfo info, StreamingContext context)
        {
            // Reflects over the runtime type, so fields of derived classes are included along with
            // those of the declared type.
            MemberInfo[] members = FormatterServices.GetSerializableMembers(@object.GetType(), context);
            for (int i = 0; i < members.Length; i++)
            {
                MemberInfo memberInfo = members[i];
                FieldInfo field = memberInfo as FieldInfo;
                // Casts with "as", so a serializable member that is not a field would give a null
                // here and fail on the next call.
                object fieldValue = field.GetValue(@object);
                // Each value is stored under the member's name; DeserializeAllMembers reads it
                // back under the same name, so renaming a field breaks data written before the
                // rename.
                info.AddValue(memberInfo.Name, fieldValue);
            }
        }

        public static void DeserializeAllMembers(object @object, SerializationInfo info, StreamingContext context)
        {
            MemberInfo[] members = FormatterServices.GetSerializableMembers(@object.GetType(), context);
            for (int i = 0; i < members.Length; i++)
            {
                MemberInfo memberInfo = members[i];
                FieldInfo field = memberInfo as FieldInfo;
                // Reads each value using the field's declared type; a name missing from the stored
                // data makes GetValue throw.
                object fieldValue = info.GetValue(memberInfo.Name, field.FieldType);
                field.SetValue(@object, fieldValue);
            }
        }

        private Utility()
        {
        }

        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool dispose)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

	/// <summary>
	/// A database where the logged write operations enter.
	/// </summary>
	public sealed class Database : DataSource
	{
		private readonly SelsaRen.Common.ConnectionHandle m_connection;

		private readonly SelsaRen.Common.DataSourceHandle m_dataSource;

		private Database.ConnectionProperties m_connectionProperties;

		public delegate void ProcessServerSideLogMessageEventHandler(Database database, string message);

		[
			Obfuscation(Exclude=true, ApplyToMembers=true), Serializable
		]
		public class ConnectionProperties
		{
			public string server;

			public string database;

			public bool ntAuthentication;

			public string user;

			public string password;

			public string application;
			
			public string additionalOptions;

			public bool caseSensitive;

			public bool disableSerialization;

			public ConnectionProperties()
			{
				// Defaults are Windows authentication, case-sensitive matching and serialization
				// enabled.
				ntAuthentication = true;
				caseSensitive = true;
				disableSerialization = false;
			}
		}

		[
			Obfuscation(Exclude=true, ApplyToMembers=true), Serializable
		]
		public class TableMapping
		{
			public int oldTableId;
			public int newTableId;

			public TableMapping() {}
		}

		public class ColumnName
		{
			public int id;
			public string name;

			public ColumnName() {}
		}

		public class BackupDeviceInformation
		{
			public string logicalDeviceName;
			public string physicalDeviceName;
			public DateTime latestBackupStartDate;
			public string latestBackupUserName;
			public string latestBackupName;
			public string latestBackupDescription;

			public BackupDeviceInformation() {}
		}

		/// <summary>
		/// Properties of the connection to the database.
		/// </summary>
		public Database.ConnectionProperties Properties
		{
			get { return m_connectionProperties; }
		}

		public ReadOnlyCollection<SourceProperties> OnlineTransactionLogs
		{
			get
			{
				// A new list is built on every get, so each call returns a separate snapshot of
				// TransactionLogs rather than a live view.
				List<SourceProperties> sources = new List<SourceProperties>();
				foreach (string fileName in TransactionLogs)
				{
					SourceProperties source = new SourceProperties(SourceType.OnlineTransactionLog, fileName);
					sources.Add(source);
				}
				return sources.AsReadOnly();
			}
		}

		unsafe internal EngineCore.DataSource* GetDataSource()
		{
			return m_dataSource.Ptr;
		}

		public void Reserved()
		{
		}

		/// <summary>
		/// Disposes in a fixed order, base first, then the data source, then the connection. The
		/// nested finally blocks make every later step run even when an earlier one throws.
		/// </summary>
		protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool dispose)
		{
			if (dispose)
			{
				try
				{
				}
				finally
				{
					try
					{
						base.Dispose(dispose);
					}
					finally
					{
						try
						{
							((IDisposable)m_dataSource).Dispose();
						}
						finally
						{
							try
							{
								((IDisposable)m_connection).Dispose();
							}
							finally
							{
							}
						}
					}
				}
			}
			else
			{
				// On the finalizer path only the base is disposed; the managed handle fields are
				// not touched.
				base.Dispose(dispose);
			}
		}
	}
}
