using System.IO;
using SelsaRen.Common.SourceControl;

namespace SelsaRen.Diff.Engine.SourceControls
{
    /// <summary>The working folder of a source control connection, whose files are fetched from the repository.</summary>
    public abstract class ScFolderInfoBase
    {
        protected ISCConnectionInfo Connection { get; private set; }

        public void Init(ISCConnectionInfo connection)
        {
            Connection = connection;
        }

        /// <summary>Fetches the file from the repository into the working folder.</summary>
        public abstract void ReloadFile(string fileName);
    }

    /// <summary>A repository that is a folder: the server share joined with the project path.</summary>
    public class SCFolderInfo : ScFolderInfoBase
    {
        public override void ReloadFile(string fileName)
        {
            string source = Path.Combine(Path.Combine(Connection.Server ?? string.Empty, Connection.ProjectPath ?? string.Empty), fileName);
            if (!File.Exists(source))
                throw new SourceControlErrorException("The repository has no file " + source + ".");
            File.Copy(source, Path.Combine(Connection.WorkingFolder, fileName), true);
        }
    }
}

namespace SelsaRen.Diff.Engine.SourceControls.Scc
{
    /// <summary>A repository reached through an SCC provider.</summary>
    public class SccFolderInfo : ScFolderInfoBase
    {
        private readonly SCConnectionInfo m_connection;

        public SccFolderInfo(SCConnectionInfo connection)
        {
            m_connection = connection;
        }

        /// <summary>SCC providers are Windows COM components; none is available here.</summary>
        public override void ReloadFile(string fileName)
        {
            throw new SourceControlErrorException("No SCC provider is available for " + m_connection.SourceControlType + ".");
        }
    }
}
