using System.Collections.Generic;
using SelsaRen.Common.SourceControl;
using SelsaRen.Diff.Engine;

namespace SelsaRen.Diff.UI
{
    /// <summary>The user's settings of the windows, for the process's life.</summary>
    public class GuiOptions
    {
        public static readonly GuiOptions Instance = new GuiOptions();

        private GuiOptions()
        {
            RecentSCConnections = new List<SCConnectionInfo>();
            MapDbTypeToFileName = new DbTypeToFileNameMap(SelsaRen.Diff.Engine.Options.Options.MapDbTypeToFileName);
        }

        /// <summary>The source control connections used last, newest first.</summary>
        public List<SCConnectionInfo> RecentSCConnections { get; set; }

        /// <summary>The folder maps new script folders start from.</summary>
        public DbTypeToFileNameMap MapDbTypeToFileName { get; private set; }
    }
}
