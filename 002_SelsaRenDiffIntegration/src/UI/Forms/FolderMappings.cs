/*
 * Shows a two-column grid of object kinds and their folders, and returns the edited map. The
 * constructor copies the given map and lists its kinds. Setting SupportedTypes rebuilds the rows,
 * and reading Map writes every row back into the copy. Dialogs supplies the OK and Cancel row that
 * both forms use.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using SelsaRen.Diff.Engine;

namespace SelsaRen.Diff.UI.Forms
{
    /// <summary>Edits which folder of a script folder holds each kind of object.</summary>
    public class FolderMappings : Form
    {
        private readonly DataGridView m_grid = new DataGridView();
        private readonly DbTypeToFileNameMap m_map;
        private readonly DbTypeToFileNameMap m_defaultMap;
        private IEnumerable<SqlObjClass> m_supportedTypes;

        /// <summary>map: the current folders; defaultMap: those of a kind the map lacks; folder: the script folder.</summary>
        public FolderMappings(DbTypeToFileNameMap map, DbTypeToFileNameMap defaultMap, string folder)
        {
            // Edits go to a copy, so the caller's map stays as it was when the dialog is
            // cancelled.
            m_map = new DbTypeToFileNameMap(map);
            m_defaultMap = defaultMap;
            Text = "Mappings of " + folder;
            Width = 420;
            Height = 420;
            m_grid.Dock = DockStyle.Fill;
            m_grid.AllowUserToAddRows = false;
            m_grid.RowHeadersVisible = false;
            m_grid.Columns.Add("Type", "Object type");
            m_grid.Columns.Add("Folder", "Folder");
            m_grid.Columns[0].ReadOnly = true;
            m_grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            Controls.Add(m_grid);
            // Width is set before this call because the button row is placed using the form's
            // client width at the time of the call.
            Controls.Add(Dialogs.OkCancelPanel(this));
            SupportedTypes = map.Keys;
        }

        public bool IsScriptFolderDataSource { get; set; }

        /// <summary>The kinds of object listed.</summary>
        public IEnumerable<SqlObjClass> SupportedTypes
        {
            get { return m_supportedTypes; }
            set
            {
                m_supportedTypes = value;
                // Clearing first means that setting the kinds again replaces the rows rather than
                // adding to them.
                m_grid.Rows.Clear();
                foreach (SqlObjClass type in value)
                {
                    string folder;
                    if (!m_map.TryGetValue(type, out folder))
                        m_defaultMap.TryGetValue(type, out folder);
                    m_grid.Rows.Add(type, folder);
                }
            }
        }

        /// <summary>The map with the folders as edited.</summary>
        public DbTypeToFileNameMap Map
        {
            get
            {
                // Each read writes every row into the copy, so kinds shown from the default map
                // become entries of the result. An empty cell becomes an empty string through
                // Convert.ToString.
                foreach (DataGridViewRow row in m_grid.Rows)
                    m_map[(SqlObjClass)row.Cells[0].Value] = System.Convert.ToString(row.Cells[1].Value);
                return m_map;
            }
        }
    }

    internal static class Dialogs
    {
        /// <summary>A bottom row with OK and Cancel buttons that close the form.</summary>
        public static Panel OkCancelPanel(Form form)
        {
            Panel panel = new Panel { Dock = DockStyle.Bottom, Height = 36 };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Top | AnchorStyles.Right };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Top | AnchorStyles.Right };
            // With a client width of 400 and buttons 75 wide, Cancel sits at x=317 and OK at
            // x=234. Both buttons stay anchored to the right edge when the form is resized.
            cancel.Location = new System.Drawing.Point(form.ClientSize.Width - cancel.Width - 8, 6);
            ok.Location = new System.Drawing.Point(cancel.Left - ok.Width - 8, 6);
            panel.Controls.Add(ok);
            panel.Controls.Add(cancel);
            // Enter and Escape then press OK and Cancel, and each button's DialogResult closes a
            // modal form with that result.
            form.AcceptButton = ok;
            form.CancelButton = cancel;
            return panel;
        }
    }
}
