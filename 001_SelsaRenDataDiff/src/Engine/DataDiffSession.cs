using SelsaRen.Common.Db;
using SelsaRen.DataDiff.Common;
using SelsaRen.DataDiff.Engine.Backup;

namespace SelsaRen.DataDiff.Engine
{
    /// <summary>The two data sources of a comparison project.</summary>
    public interface ICoreProject
    {
        Database Database1 { get; }
        Database Database2 { get; }
    }

    /// <summary>The settings of one data source of a data comparison.</summary>
    public interface IDataDiffDatabaseInfo : IDatabaseInfo, IBackupDatasource
    {
        DiffBackupFileCollection BackupInfo { get; set; }
    }

    /// <summary>A data comparison session: a database, or a set of backup files.</summary>
    public class DataDiffSession : CurrentSession, IDataDiffDatabaseInfo
    {
        public DiffBackupFileCollection BackupInfo { get; set; } = new DiffBackupFileCollection();

        public string InitialDirectory
        {
            get { return BackupInfo.InitialDirectory; }
            set { BackupInfo.InitialDirectory = value; }
        }

        public string[] BackupFiles
        {
            get { return BackupInfo.ToArray(); }
            set
            {
                BackupInfo.Clear();
                BackupInfo.AddRange(value);
            }
        }

        /// <summary>Takes the backup files of a backup source.</summary>
        public void Clone(IBackupDatasource backup)
        {
            SourceType = DataSourceType.Backup;
            BackupFiles = backup.BackupFiles;
            InitialDirectory = backup.InitialDirectory;
        }
    }
}

namespace SelsaRen.DataDiff.Engine.Backup
{
    /// <summary>The backup files of one data source of a data comparison.</summary>
    public class DiffBackupFileCollection : BackupFileCollection
    {
        public new DiffBackupFileCollection Clone()
        {
            return (DiffBackupFileCollection)base.Clone();
        }
    }
}
