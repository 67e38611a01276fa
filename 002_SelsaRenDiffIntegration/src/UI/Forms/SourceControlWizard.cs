/*
 * Lets the user edit a copy of a source control connection in a property grid, pick a recent
 * connection from the list above it, and, when asked, edit a folder map. Choosing a list entry
 * copies that connection into the grid. Closing with OK moves the edited connection to the front
 * of the recent list. The Mappings button edits Map through FolderMappings and replaces Map only
 * when that dialog ends with OK.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using SelsaRen.Common.SourceControl;
using SelsaRen.Diff.Engine;

namespace SelsaRen.Diff.UI.Forms
{
    /// <summary>Edits a source control connection and, when asked, its folder mappings.</summary>
    public class SourceControlWizard : Form
    {
        private readonly PropertyGrid m_grid = new PropertyGrid();
        private readonly ComboBox m_recent = new ComboBox();
        private readonly DbTypeToFileNameMap m_defaultMap;
        private SCConnectionInfo m_connection = new SCConnectionInfo();
        private List<SCConnectionInfo> m_recentConnections = new List<SCConnectionInfo>();

        /// <summary>defaultMap: the folders of kinds a map lacks; showMappings: offer the Mappings button.</summary>
        public SourceControlWizard(DbTypeToFileNameMap defaultMap, bool showMappings)
        {
            m_defaultMap = defaultMap;
            // Map starts as a copy of the defaults, so changes to it never reach the default map.
            Map = new DbTypeToFileNameMap(defaultMap);
            Text = "Source Control";
            Width = 460;
            Height = 480;
            m_grid.Dock = DockStyle.Fill;
            m_grid.ToolbarVisible = false;
            m_recent.Dock = DockStyle.Top;
            m_recent.DropDownStyle = ComboBoxStyle.DropDownList;
            // The list's entries are added in the same order as m_recentConnections, so the
            // selected index picks the matching connection.
            m_recent.SelectedIndexChanged += delegate { SelectedConnection = m_recentConnections[m_recent.SelectedIndex]; };
            Controls.Add(m_grid);
            Controls.Add(m_recent);
            Panel buttons = Dialogs.OkCancelPanel(this);
            if (showMappings)
            {
                Button mappings = new Button { Text = "&Mappings...", Location = new System.Drawing.Point(8, 6), Width = 90 };
                mappings.Click += delegate { EditMappings(); };
                buttons.Controls.Add(mappings);
            }
            Controls.Add(buttons);
            // Only a close with OK records the connection; Cancel leaves the recent list as it
            // was.
            FormClosed += delegate { if (DialogResult == DialogResult.OK) Remember(); };
        }

        public DbTypeToFileNameMap Map { get; set; }
        public bool ShowSelectorInMapFolders { get; set; }
        public IEnumerable<SqlObjClass> SupportedTypes { get; set; }

        /// <summary>A copy of the connection is edited; reading gives the edited one.</summary>
        public SCConnectionInfo SelectedConnection
        {
            get { return m_connection; }
            set
            {
                m_connection = new SCConnectionInfo();
                m_connection.Init(value);
                m_grid.SelectedObject = m_connection;
            }
        }

        /// <summary>The connections offered in the list above the settings; OK puts the chosen one first.</summary>
        public List<SCConnectionInfo> RecentConnections
        {
            get { return m_recentConnections; }
            set
            {
                // The given list is kept, not copied, so Remember changes the caller's list in
                // place. Null gives an empty list.
                m_recentConnections = value ?? new List<SCConnectionInfo>();
                m_recent.Items.Clear();
                foreach (SCConnectionInfo connection in m_recentConnections)
                    m_recent.Items.Add(connection.ConnectionString);
            }
        }

        private void Remember()
        {
            // Any entry equal to the edited connection is dropped first, so the connection appears
            // only once. For example, with [A, B, C] and B edited, the list becomes [B, A, C].
            m_recentConnections.RemoveAll(c => c.IsConnectionEqual(m_connection));
            m_recentConnections.Insert(0, m_connection);
        }

        private void EditMappings()
        {
            using (FolderMappings mapForm = new FolderMappings(Map, m_defaultMap, m_connection.WorkingFolder))
            {
                // Without SupportedTypes, the dialog lists the kinds that Map holds.
                if (SupportedTypes != null)
                    mapForm.SupportedTypes = SupportedTypes;
                if (mapForm.ShowDialog(this) == DialogResult.OK)
                    Map = new DbTypeToFileNameMap(mapForm.Map);
            }
        }
    }
}
