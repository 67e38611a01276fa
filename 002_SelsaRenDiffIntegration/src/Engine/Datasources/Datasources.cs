using SelsaRen.Common.Scripting;
using SelsaRen.Diff.Engine.Db;

namespace SelsaRen.Diff.Engine.Datasources
{
    /// <summary>A data source read from files; Free releases them.</summary>
    public interface IDatasource
    {
        void Free();
    }

    /// <summary>A data source read from a folder of scripts.</summary>
    public interface IScriptFolderDatasource
    {
        string LocalScriptPath { get; set; }
        string DefaultCollation { get; set; }
        ScriptCompatibilityLevel CompatibilityLevel { get; set; }
    }

    public class SnapshotDataSource : IDatasource
    {
        private readonly Snapshot m_snapshot;

        public SnapshotDataSource(Snapshot snapshot)
        {
            m_snapshot = snapshot;
        }

        public void Free()
        {
            m_snapshot.Dispose();
        }
    }

    /// <summary>The schema objects of one side, read from its data source.</summary>
    public class DatabaseMetadataCatalog
    {
        public IDatasource Datasource { get; set; }
    }
}
