using System.Collections.Generic;
using System.Data.SqlClient;

namespace SelsaRen.Common.Db
{
    /// <summary>The kinds of data source a connection side can point at; combined as flags.</summary>
    [System.Flags]
    public enum DataSourceType
    {
        Database = 1,
        Backup = 2,
        /// <summary>A live database, as the schema compare names it; treated as Database.</summary>
        LiveDb = 4,
        /// <summary>A snapshot file of a database's schema.</summary>
        Snapshot = 8,
        /// <summary>A SQL Server database, as designers set it; treated as Database.</summary>
        MSSQL = 16
    }

    /// <summary>What a snapshot file says about the database it was taken from.</summary>
    public interface ISnapshotInfo
    {
        string ServerName { get; }
        string DateCreated { get; }
        string DatabaseName { get; }
        bool IsValid { get; }
    }

    /// <summary>Connection settings of one data source.</summary>
    public interface IDatabaseInfo
    {
        string ServerName { get; set; }
        string DatabaseName { get; set; }
        string Login { get; set; }
        string Password { get; set; }
        bool TrustedConnection { get; set; }
        bool StoreEncryptedPassword { get; set; }
        uint Timeout { get; set; }
        bool Pooling { get; set; }
        bool Encrypt { get; set; }
        int ExecutionTimeout { get; set; }
        DataSourceType SourceType { get; set; }
        string ConnectionString { get; }
    }

    /// <summary>A data source read from backup files.</summary>
    public interface IBackupDatasource
    {
        string InitialDirectory { get; set; }
        string[] BackupFiles { get; set; }
    }

    /// <summary>The backup files of one data source.</summary>
    public class BackupFileCollection : List<string>
    {
        public string InitialDirectory { get; set; }

        public BackupFileCollection Clone()
        {
            BackupFileCollection copy = (BackupFileCollection)System.Activator.CreateInstance(GetType());
            copy.AddRange(this);
            copy.InitialDirectory = InitialDirectory;
            return copy;
        }
    }

    /// <summary>The connection settings of one session with a server and database.</summary>
    public class CurrentSession : IDatabaseInfo
    {
        public CurrentSession()
        {
            TrustedConnection = true;
            Pooling = true;
            Timeout = 15;
            ExecutionTimeout = 10000;
            SourceType = DataSourceType.Database;
        }

        public CurrentSession(string server, string database, bool trusted, string user, string password, bool storeEncryptedPassword)
            : this()
        {
            ServerName = server;
            DatabaseName = database;
            TrustedConnection = trusted;
            Login = user;
            Password = password;
            StoreEncryptedPassword = storeEncryptedPassword;
        }

        public string ServerName { get; set; }
        public string DatabaseName { get; set; }
        public string Login { get; set; }
        public string Password { get; set; }
        public bool TrustedConnection { get; set; }
        public bool StoreEncryptedPassword { get; set; }
        public uint Timeout { get; set; }
        public bool Pooling { get; set; }
        public bool Encrypt { get; set; }
        public int ExecutionTimeout { get; set; }
        public DataSourceType SourceType { get; set; }

        public string ConnectionString
        {
            get { return SqlCommon.BuildConnectionString(this); }
        }

        /// <summary>Copies the connection settings of another data source.</summary>
        public void Clone(IDatabaseInfo info)
        {
            Copy(info, this);
        }

        /// <summary>Copies the connection settings of one data source to another.</summary>
        public static void Copy(IDatabaseInfo source, IDatabaseInfo target)
        {
            target.ServerName = source.ServerName;
            target.DatabaseName = source.DatabaseName;
            target.Login = source.Login;
            target.Password = source.Password;
            target.TrustedConnection = source.TrustedConnection;
            target.StoreEncryptedPassword = source.StoreEncryptedPassword;
            target.Timeout = source.Timeout;
            target.Pooling = source.Pooling;
            target.Encrypt = source.Encrypt;
            target.ExecutionTimeout = source.ExecutionTimeout;
            target.SourceType = source.SourceType;
        }
    }
}
