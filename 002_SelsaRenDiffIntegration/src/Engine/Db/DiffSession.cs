using System.IO;
using SelsaRen.Common.Db;
using SelsaRen.Common.Scripting;
using SelsaRen.Common.SourceControl;
using SelsaRen.Diff.Engine.Datasources;

namespace SelsaRen.Diff.Engine.Db
{
    /// <summary>The kinds of data source a schema comparison side can be.</summary>
    public enum DiffDataSourceType
    {
        LiveDb,
        Snapshot,
        Backup,
        SourceControl,
        ScriptFolder
    }

    /// <summary>The settings of one data source of a schema comparison.</summary>
    public interface IDiffDatabaseInfo : IDatabaseInfo
    {
        DiffDataSourceType DiffSourceType { get; set; }
        void ValidateSettings();
    }

    /// <summary>The backup files of one data source of a schema comparison.</summary>
    public class DiffBackupFileCollection : BackupFileCollection
    {
    }

    /// <summary>One side of a project: its data source settings and whether its password is saved.</summary>
    public class DiffDatabase
    {
        public DiffDatabase()
        {
            DatabaseInfo = new DiffSession();
        }

        public DiffSession DatabaseInfo { get; private set; }

        /// <summary>Saves the password with the project even when the user did not ask to store it.</summary>
        public bool ForceStorePassword { get; set; }
    }

    /// <summary>A schema comparison data source: a database, backup, snapshot, script folder or source control.</summary>
    public class DiffSession : CurrentSession, IDiffDatabaseInfo, IScriptFolderDatasource, ISCConnectionInfo, IBackupDatasource
    {
        private readonly SCConnectionInfo m_sc = new SCConnectionInfo();
        private readonly DiffBackupFileCollection m_backup = new DiffBackupFileCollection();

        public DiffSession()
        {
            DefaultCollation = SelsaRen.Diff.Engine.Helper.Collations.DefaultCollation;
        }

        public DiffSession(string server, string database, bool trusted, string user, string password, bool storeEncryptedPassword)
            : base(server, database, trusted, user, password, storeEncryptedPassword)
        {
            DefaultCollation = SelsaRen.Diff.Engine.Helper.Collations.DefaultCollation;
        }

        public DiffDataSourceType DiffSourceType { get; set; }
        public string SnapshotFilename { get; set; }
        public string LocalScriptPath { get; set; }
        public string DefaultCollation { get; set; }
        public ScriptCompatibilityLevel CompatibilityLevel { get; set; }
        public string InitialDirectory { get { return m_backup.InitialDirectory; } set { m_backup.InitialDirectory = value; } }
        public string[] BackupFiles { get { return m_backup.ToArray(); } set { m_backup.Clear(); m_backup.AddRange(value ?? new string[0]); } }

        string ISCConnectionInfo.SourceControlType { get { return m_sc.SourceControlType; } set { m_sc.SourceControlType = value; } }
        string ISCConnectionInfo.Server { get { return m_sc.Server; } set { m_sc.Server = value; } }
        string ISCConnectionInfo.UserName { get { return m_sc.UserName; } set { m_sc.UserName = value; } }
        string ISCConnectionInfo.Password { get { return m_sc.Password; } set { m_sc.Password = value; } }
        string ISCConnectionInfo.Repository { get { return m_sc.Repository; } set { m_sc.Repository = value; } }
        string ISCConnectionInfo.ProjectPath { get { return m_sc.ProjectPath; } set { m_sc.ProjectPath = value; } }
        string ISCConnectionInfo.Label { get { return m_sc.Label; } set { m_sc.Label = value; } }
        string ISCConnectionInfo.AuxProjectPath { get { return m_sc.AuxProjectPath; } set { m_sc.AuxProjectPath = value; } }
        string ISCConnectionInfo.ConnectionString { get { return m_sc.ConnectionString; } }
        bool ISCConnectionInfo.IsNative { get { return m_sc.IsNative; } set { m_sc.IsNative = value; } }
        bool ISCConnectionInfo.StoreEncryptedPassword { get { return m_sc.StoreEncryptedPassword; } set { m_sc.StoreEncryptedPassword = value; } }
        string ISCConnectionInfo.WorkingFolder { get { return m_sc.WorkingFolder; } set { m_sc.WorkingFolder = value; } }

        public SCConnectionInfo SourceControl { get { return m_sc; } }

        /// <summary>Copies the settings of another data source, with its kind, folder and source control settings when it has them.</summary>
        public new void Clone(IDatabaseInfo info)
        {
            base.Clone(info);
            IDiffDatabaseInfo diff = info as IDiffDatabaseInfo;
            if (diff != null)
                DiffSourceType = diff.DiffSourceType;
            IScriptFolderDatasource folder = info as IScriptFolderDatasource;
            if (folder != null)
            {
                LocalScriptPath = folder.LocalScriptPath;
                DefaultCollation = folder.DefaultCollation;
                CompatibilityLevel = folder.CompatibilityLevel;
            }
            ISCConnectionInfo sc = info as ISCConnectionInfo;
            if (sc != null)
                m_sc.Init(sc);
            IBackupDatasource backup = info as IBackupDatasource;
            if (backup != null)
            {
                BackupFiles = backup.BackupFiles;
                InitialDirectory = backup.InitialDirectory;
            }
        }

        public void ValidateSettings()
        {
            ValidateSettings(m_sc);
        }

        /// <summary>Drops a trailing separator from the working folder; file names are joined to it with one.</summary>
        public static void ValidateSettings(SCConnectionInfo info)
        {
            if (!string.IsNullOrEmpty(info.WorkingFolder))
                info.WorkingFolder = info.WorkingFolder.TrimEnd('\\', '/');
        }

        /// <summary>How a data source is named to the user, e.g. "server.database" or a folder.</summary>
        public static string GetDisplayName(IDiffDatabaseInfo info)
        {
            switch (info.DiffSourceType)
            {
                case DiffDataSourceType.ScriptFolder:
                    return ((IScriptFolderDatasource)info).LocalScriptPath;
                case DiffDataSourceType.SourceControl:
                    return ((ISCConnectionInfo)info).ProjectPath;
                case DiffDataSourceType.Backup:
                    return string.Join(", ", ((IBackupDatasource)info).BackupFiles);
                default:
                    return info.ServerName + "." + info.DatabaseName;
            }
        }
    }

    /// <summary>
    /// The database settings kept in a script folder: collation, server version and the server and
    /// database the scripts came from. A folder without the file gives the defaults.
    /// </summary>
    public class DatabaseSettingsInfo
    {
        public static readonly string DatabaseSettingsFileName = "DatabaseSettings.xml";

        public DatabaseSettingsInfo()
        {
            Collation = SelsaRen.Diff.Engine.Helper.Collations.DefaultCollation;
        }

        public string Collation { get; set; }
        public ScriptCompatibilityLevel ServerVersion { get; set; }
        public string ServerName { get; set; }
        public string DatabaseName { get; set; }

        public void Load(string folder)
        {
            string path = Path.Combine(folder ?? string.Empty, DatabaseSettingsFileName);
            if (!File.Exists(path))
                return;
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.XmlResolver = null;
            doc.Load(path);
            System.Xml.XmlElement root = doc.DocumentElement;
            Collation = root.GetAttribute("Collation");
            ServerVersion = (ScriptCompatibilityLevel)System.Enum.Parse(typeof(ScriptCompatibilityLevel), root.GetAttribute("ServerVersion"));
            ServerName = root.GetAttribute("ServerName");
            DatabaseName = root.GetAttribute("DatabaseName");
        }
    }
}
