/*
 * A WinForms control that edits one data source: a SQL Server connection (server, authentication,
 * login, password, database), a set of backup files, or a snapshot file, chosen by SourceType. The
 * constructor lays out labelled rows in a three-column table and wires the field events so that
 * edits call SetDirty. UpdateState then shows only the rows that fit the source type and the
 * visibility options. LoadOptions shows settings through Clone and remembers where they came from,
 * and SaveOptions writes them back there. Servers entered in any instance collect in one static
 * list shared by all instances.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SelsaRen.Common.Db;
using SelsaRen.Common.UI.Forms;

namespace SelsaRen.Common.UI.Controls
{
    /// <summary>Asks whether a file is a snapshot that can be read.</summary>
    public delegate bool CheckSnapshotEvent(string filePath);

    /// <summary>Asks for what a snapshot file says about its database; null when it says nothing.</summary>
    public delegate void SnapshotInfoNeeded(string snapshotFile, out ISnapshotInfo info);

    /// <summary>
    /// One side of a connection: a SQL Server database (server, authentication, login, password,
    /// database) or a set of backup files. Loads from and saves to an IDatabaseInfo.
    /// </summary>
    public class AxConnectToDB : AxUserControl, IDatabaseInfo, IBackupDatasource
    {
        /// <summary>The servers every connection side of this process knows.</summary>
        private static readonly List<string> s_knownServers = new List<string>();

        /// <summary>
        /// Each control is created here and placed in its row by AddRow in the constructor.
        /// </summary>
        private readonly TableLayoutPanel m_layout = new TableLayoutPanel();
        private readonly Label lblSource = new Label();
        private readonly ComboBox cmbSourceType = new ComboBox();
        private readonly Label lblServer = new Label();
        private readonly ComboBox cmbServer = new ComboBox();
        private readonly Label lblAuthentication = new Label();
        private readonly ComboBox cmbAuthentication = new ComboBox();
        private readonly Label lblLogin = new Label();
        private readonly TextBox txtLogin = new TextBox();
        private readonly Label lblPassword = new Label();
        private readonly TextBox txtPassword = new TextBox();
        private readonly CheckBox chkStorePassword = new CheckBox();
        private readonly Label lblDatabase = new Label();
        private readonly ComboBox cmbDatabase = new ComboBox();
        private readonly Label lblBackup = new Label();
        private readonly TextBox txtBackupFiles = new TextBox();
        private readonly Button btnBackupFiles = new Button();
        private readonly Label lblSnapshot = new Label();
        private readonly TextBox txtSnapshot = new TextBox();
        private readonly Button btnSnapshot = new Button();
        private readonly Label lblSnapshotInfo = new Label();

        /// <summary>
        /// Target of SaveOptions, set by LoadOptions; while it is null, SaveOptions does nothing.
        /// </summary>
        private IDatabaseInfo m_dbInfo;
        /// <summary>
        /// When non-null, BackupFiles reads from and writes into this collection rather than
        /// relying on the text box alone.
        /// </summary>
        private BackupFileCollection m_backupInfo;
        /// <summary>
        /// Kept apart from the combo box because the SourceType setter can store a type the combo
        /// box does not list; UpdateState reads this field.
        /// </summary>
        private DataSourceType m_sourceType = DataSourceType.Database;
        private DataSourceType m_availableSources = DataSourceType.Database;
        private bool m_isServerOnly;
        private bool m_isSourceTypeVisible = true;
        private bool m_storePasswordVisible = true;
        /// <summary>
        /// The constructor adds these captions as items 0 and 1 of cmbAuthentication, and
        /// TrustedConnection depends on index 0 being Windows authentication.
        /// </summary>
        private string m_winAuthCaption = "Windows Authentication";
        private string m_sqlAuthCaption = "SQL Server Authentication";

        public event EventHandler ServerListChanged;
        public event EventHandler ServerOptionsChanged;
        /// <summary>
        /// Consulted only by CheckCorrectness; with no handler, any non-empty snapshot name passes.
        /// </summary>
        public event CheckSnapshotEvent CheckSnapshot;
        /// <summary>
        /// Raised on every change of the snapshot text; with no handler, the info label is left
        /// empty.
        /// </summary>
        public event SnapshotInfoNeeded SnapshotInfoNeededEvent;

        public AxConnectToDB()
        {
            m_layout.Dock = DockStyle.Fill;
            // Column 0 holds labels at a fixed 100 px, column 1 stretches the fields, and column 2
            // sizes to the "..." buttons.
            m_layout.ColumnCount = 3;
            m_layout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            m_layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            // Rows appear top to bottom in the order of these calls.
            AddRow(lblSource, "Data Source Type:", cmbSourceType, null);
            AddRow(lblServer, "&Server:", cmbServer, null);
            AddRow(lblAuthentication, "&Authentication:", cmbAuthentication, null);
            AddRow(lblLogin, "&User:", txtLogin, null);
            AddRow(lblPassword, "&Password:", txtPassword, null);
            // A null label leaves column 0 of the row empty, so the check box lines up under the
            // fields.
            AddRow(null, null, chkStorePassword, null);
            AddRow(lblDatabase, "&Database:", cmbDatabase, null);
            AddRow(lblBackup, "Backup files:", txtBackupFiles, btnBackupFiles);
            AddRow(lblSnapshot, "Snapshot:", txtSnapshot, btnSnapshot);
            AddRow(null, null, lblSnapshotInfo, null);
            Controls.Add(m_layout);

            cmbSourceType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbAuthentication.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbAuthentication.Items.AddRange(new object[] { m_winAuthCaption, m_sqlAuthCaption });
            // Selected before the handlers are attached below, so this choice raises neither
            // SetDirty nor ServerOptionsChanged.
            cmbAuthentication.SelectedIndex = 0;
            txtPassword.UseSystemPasswordChar = true;
            chkStorePassword.Text = "Re&member password";
            txtBackupFiles.ReadOnly = true;
            btnBackupFiles.Text = "...";
            btnBackupFiles.Width = 30;
            btnSnapshot.Text = "...";
            btnSnapshot.Width = 30;

            cmbSourceType.SelectedIndexChanged += delegate
            {
                // The items are enum names added by SetAvailableDataSources, so Enum.Parse maps
                // the text back to the value; SelectedItem is null after the list is cleared.
                if (cmbSourceType.SelectedItem != null)
                    SourceType = (DataSourceType)Enum.Parse(typeof(DataSourceType), (string)cmbSourceType.SelectedItem);
                SetDirty();
            };
            // Switching authentication enables or disables the login and password fields through
            // UpdateState.
            cmbAuthentication.SelectedIndexChanged += delegate { UpdateState(); SetDirty(); OnServerOptionsChanged(); };
            // Validated rather than TextChanged, so a server joins the shared list only when focus
            // leaves the box, not on every keystroke.
            cmbServer.Validated += delegate { AddKnownServer(cmbServer.Text); SetDirty(); OnServerOptionsChanged(); };
            txtSnapshot.TextChanged += delegate { ShowSnapshotInfo(); SetDirty(); };
            btnSnapshot.Click += delegate { ChooseSnapshot(); };
            cmbServer.TextChanged += delegate { SetDirty(); };
            txtLogin.TextChanged += delegate { SetDirty(); };
            txtPassword.TextChanged += delegate { SetDirty(); };
            cmbDatabase.TextChanged += delegate { SetDirty(); };
            // The database list loads on drop-down: every time when AutoRefreshDatabases is set,
            // otherwise only while the list is still empty.
            cmbDatabase.DropDown += delegate { if (AutoRefreshDatabases || cmbDatabase.Items.Count == 0) RefreshDatabases(); };
            btnBackupFiles.Click += delegate { ChooseBackupFiles(); };
            // Applies the first visibility, with the Database source showing the server rows.
            UpdateState();
        }

        private void AddRow(Label label, string text, Control field, Control button)
        {
            // The post-increment yields the old count as the new row's index, so the first call
            // fills row 0 and leaves RowCount at 1.
            int row = m_layout.RowCount++;
            m_layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            if (label != null)
            {
                label.Text = text;
                label.AutoSize = true;
                label.Anchor = AnchorStyles.Left;
                m_layout.Controls.Add(label, 0, row);
            }
            field.Dock = DockStyle.Fill;
            m_layout.Controls.Add(field, 1, row);
            if (button != null)
                m_layout.Controls.Add(button, 2, row);
        }

        #region Captions and designer settings

        public string SourceCaption { get { return lblSource.Text; } set { lblSource.Text = value; } }
        public string ServerCaption { get { return lblServer.Text; } set { lblServer.Text = value; } }
        public string AuthenticationCaption { get { return lblAuthentication.Text; } set { lblAuthentication.Text = value; } }
        public string LoginCaption { get { return lblLogin.Text; } set { lblLogin.Text = value; } }
        public string PasswordCaption { get { return lblPassword.Text; } set { lblPassword.Text = value; } }
        public string DatabaseCaption { get { return lblDatabase.Text; } set { lblDatabase.Text = value; } }
        public string StorePasswordCaption { get { return chkStorePassword.Text; } set { chkStorePassword.Text = value; } }

        public string WinAuthCaption
        {
            get { return m_winAuthCaption; }
            // Writes item 0 in place, which must remain the Windows entry for TrustedConnection to
            // stay right.
            set { m_winAuthCaption = value; cmbAuthentication.Items[0] = value; }
        }

        public string SQLAuthCaption
        {
            get { return m_sqlAuthCaption; }
            set { m_sqlAuthCaption = value; cmbAuthentication.Items[1] = value; }
        }

        public string PromptChooseDatabase { get; set; }
        public string HelpLinkAddSqlServer { get; set; }
        public string HelpLinkOptions { get; set; }
        public string HelpLinkSqlServerManager { get; set; }
        public string MessageBoxCaption { get; set; }
        public bool AutoRefreshDatabases { get; set; }
        public bool DataMode { get; set; }
        public bool IsDatabaseSource { get; set; }
        public bool IsSnapshotInfoVisible { get; set; }

        /// <summary>
        /// When set, the database row is hidden and CheckCorrectness no longer asks for a database.
        /// </summary>
        public bool IsServerOnly
        {
            get { return m_isServerOnly; }
            set { m_isServerOnly = value; UpdateState(); }
        }

        public bool IsSourceTypeVisible
        {
            get { return m_isSourceTypeVisible; }
            set { m_isSourceTypeVisible = value; UpdateState(); }
        }

        public bool StorePasswordVisible
        {
            get { return m_storePasswordVisible; }
            set { m_storePasswordVisible = value; UpdateState(); }
        }

        #endregion

        #region IDatabaseInfo, IBackupDatasource

        [Browsable(false)]
        public string ServerName
        {
            get { return cmbServer.Text; }
            // Empty and null names are not added to the known servers, and a null name shows as
            // empty text.
            set { AddKnownServer(value); cmbServer.Text = value ?? string.Empty; }
        }

        public string DatabaseName
        {
            get { return cmbDatabase.Text; }
            set { cmbDatabase.Text = value ?? string.Empty; }
        }

        public string Login
        {
            get { return txtLogin.Text; }
            set { txtLogin.Text = value ?? string.Empty; }
        }

        [Browsable(false)]
        public string Password
        {
            get { return txtPassword.Text; }
            set { txtPassword.Text = value ?? string.Empty; }
        }

        public bool TrustedConnection
        {
            // Index 0 means Windows authentication; index 1, or no selection, reads as false.
            get { return cmbAuthentication.SelectedIndex == 0; }
            // Changing the index fires the authentication handler: UpdateState, SetDirty and
            // ServerOptionsChanged.
            set { cmbAuthentication.SelectedIndex = value ? 0 : 1; }
        }

        public bool StoreEncryptedPassword
        {
            get { return chkStorePassword.Checked; }
            set { chkStorePassword.Checked = value; }
        }

        /// <summary>
        /// These four settings have no field in the layout; of them, Clone copies only Pooling.
        /// </summary>
        public uint Timeout { get; set; } = 15;
        public bool Pooling { get; set; } = true;
        public bool Encrypt { get; set; }
        public int ExecutionTimeout { get; set; } = 10000;

        [Browsable(false)]
        public string ConnectionString
        {
            // Rebuilt on each read from the values the control shows at that moment.
            get { return SqlCommon.BuildConnectionString(this); }
        }

        [Browsable(false)]
        public DataSourceType SourceType
        {
            get { return m_sourceType; }
            set
            {
                // Stored before the combo box is touched, so a type missing from the list still
                // drives UpdateState while the combo box keeps its old selection.
                m_sourceType = value;
                if (cmbSourceType.Items.Contains(value.ToString()))
                    cmbSourceType.SelectedItem = value.ToString();
                UpdateState();
            }
        }

        [Browsable(false)]
        public string InitialDirectory { get; set; }

        public string[] BackupFiles
        {
            // With a BackupInfo collection the files come from it; without one they are the text
            // box lines, one file per line.
            get { return m_backupInfo == null ? txtBackupFiles.Lines : m_backupInfo.ToArray(); }
            set
            {
                // Keeps the collection and the text box in step.
                if (m_backupInfo != null)
                {
                    m_backupInfo.Clear();
                    m_backupInfo.AddRange(value);
                }
                txtBackupFiles.Lines = value;
            }
        }

        [Browsable(false)]
        public string SnapshotFilename
        {
            get { return txtSnapshot.Text; }
            set { txtSnapshot.Text = value ?? string.Empty; }
        }

        public BackupFileCollection BackupInfo
        {
            get { return m_backupInfo; }
            set
            {
                // Stored even when null, which sends BackupFiles back to the text box; in that
                // case the text box keeps its old lines.
                m_backupInfo = value;
                if (value != null)
                {
                    txtBackupFiles.Lines = value.ToArray();
                    if (value.InitialDirectory != null)
                        InitialDirectory = value.InitialDirectory;
                }
            }
        }

        #endregion

        /// <summary>Offers the given kinds of source in the source type list.</summary>
        public void SetAvailableDataSources(DataSourceType sources)
        {
            m_availableSources = sources;
            cmbSourceType.Items.Clear();
            // A type is offered when all of its bits are in sources; for example, Database |
            // Backup lists Database and Backup but not Snapshot.
            foreach (DataSourceType type in Enum.GetValues(typeof(DataSourceType)))
                if ((sources & type) == type)
                    cmbSourceType.Items.Add(type.ToString());
            // Reassigning selects the current type again if the new list has it, and reruns
            // UpdateState.
            SourceType = m_sourceType;
        }

        /// <summary>Lists the known servers again, keeping the server typed in when asked.</summary>
        public void RefreshServerList(bool keepSelectedServer)
        {
            // Read first because clearing the items can also clear the text.
            string server = cmbServer.Text;
            cmbServer.Items.Clear();
            cmbServer.Items.AddRange(s_knownServers.ToArray());
            cmbServer.Text = keepSelectedServer ? server : string.Empty;
        }

        private void AddKnownServer(string server)
        {
            // The match ignores case, so "SRV" and "srv" count as one server and the first
            // spelling is kept.
            if (string.IsNullOrEmpty(server) || s_knownServers.Contains(server, StringComparer.OrdinalIgnoreCase))
                return;
            s_knownServers.Add(server);
            // Refreshes only this instance's list; ServerListChanged lets other panels call
            // RefreshServerList themselves.
            RefreshServerList(true);
            if (ServerListChanged != null)
                ServerListChanged(this, EventArgs.Empty);
        }

        /// <summary>Fills the database list from the server; on failure shows the error and lists nothing.</summary>
        public bool RefreshDatabases()
        {
            // Cleared first, so a failed query leaves the list empty.
            cmbDatabase.Items.Clear();
            try
            {
                // Works on a copy, so clearing DatabaseName for the query leaves the database text
                // in the control unchanged.
                CurrentSession session = new CurrentSession();
                session.Clone(this);
                session.DatabaseName = null;
                using (SqlConnection connection = new SqlConnection(session.ConnectionString))
                {
                    connection.Open();
                    cmbDatabase.Items.AddRange(SqlCommon.GetDatabases(connection).ToArray());
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including a refused login or an unreachable server, becomes a
                // warning and a false result.
                Messages.ShowWarning(ex.Message, MessageBoxCaption);
                return false;
            }
        }

        [Browsable(false)]
        public string[] Databases
        {
            // Holds only names loaded by RefreshDatabases; text typed into the box is not
            // included.
            get { return cmbDatabase.Items.Cast<string>().ToArray(); }
        }

        /// <summary>Shows the settings of dbInfo and saves into it later, unless dbInfo is another control that only shows settings.</summary>
        public void LoadOptions(IDatabaseInfo dbInfo, bool dbInfoIsCorrect, bool doPopulate)
        {
            // A Control passed in is only copied from, so SaveOptions never writes into another
            // panel; in that case m_dbInfo keeps its earlier value.
            if (!(dbInfo is Control))
                m_dbInfo = dbInfo;
            // A null dbInfo changes no field, but it does set m_dbInfo to null, so SaveOptions
            // then does nothing.
            if (dbInfo != null)
                Clone(dbInfo, true);
            // The database list loads only when population is requested, the settings are said to
            // be correct, and AutoRefreshDatabases is on.
            if (doPopulate && dbInfoIsCorrect && AutoRefreshDatabases)
                RefreshDatabases();
        }

        /// <summary>Shows the settings of a session; they reach the bound settings on SaveOptions.</summary>
        public void LoadOptions(CurrentSession session, bool dbInfoIsCorrect)
        {
            // Leaves m_dbInfo as it is, so SaveOptions still writes to the settings bound earlier.
            Clone(session, true);
        }

        /// <summary>Writes the shown settings into the settings given to LoadOptions.</summary>
        public void SaveOptions()
        {
            if (m_dbInfo == null)
                return;
            // CurrentSession.Copy moves the connection settings; the backup fields follow only
            // when the target also implements IBackupDatasource.
            CurrentSession.Copy(this, m_dbInfo);
            IBackupDatasource backup = m_dbInfo as IBackupDatasource;
            if (backup != null)
            {
                backup.BackupFiles = BackupFiles;
                backup.InitialDirectory = InitialDirectory;
            }
        }

        /// <summary>Shows the settings of another data source, with its source type and backup files when asked.</summary>
        public void Clone(IDatabaseInfo info, bool withSourceType)
        {
            // Each setter fires its field's change event, and Clone does not clear doNotify, so
            // loading can raise OptionsChanged unless the caller has cleared it; ServerName also
            // adds the server to the shared list.
            ServerName = info.ServerName;
            TrustedConnection = info.TrustedConnection;
            Login = info.Login;
            Password = info.Password;
            StoreEncryptedPassword = info.StoreEncryptedPassword;
            DatabaseName = info.DatabaseName;
            Pooling = info.Pooling;
            IBackupDatasource backup = info as IBackupDatasource;
            // The source type and backup files are copied only with withSourceType; the snapshot
            // file name is never copied here.
            if (withSourceType)
                SourceType = info.SourceType;
            if (withSourceType && backup != null)
            {
                // A null list from the source becomes an empty array.
                BackupFiles = backup.BackupFiles ?? new string[0];
                InitialDirectory = backup.InitialDirectory;
            }
        }

        public void Clone(IDatabaseInfo info)
        {
            Clone(info, true);
        }

        /// <summary>Checks that the settings are complete; warns unless silent.</summary>
        public bool CheckCorrectness(bool silentMode)
        {
            // Only the first failing check is reported, in the order written below.
            string problem = null;
            if (SourceType == DataSourceType.Backup)
            {
                if (BackupFiles.Length == 0)
                    problem = "Choose the backup files please.";
            }
            else if (SourceType == DataSourceType.Snapshot)
            {
                if (string.IsNullOrEmpty(SnapshotFilename))
                    problem = "Choose the snapshot file please.";
                else if (CheckSnapshot != null && !CheckSnapshot(SnapshotFilename))
                    problem = "The file " + SnapshotFilename + " is not a snapshot that can be read.";
            }
            else if (string.IsNullOrEmpty(ServerName))
                problem = "Choose a server please.";
            else if (!TrustedConnection && string.IsNullOrEmpty(Login))
                problem = "Enter the user name please.";
            else if (!IsServerOnly && string.IsNullOrEmpty(DatabaseName))
                problem = string.IsNullOrEmpty(PromptChooseDatabase) ? "Choose database please." : PromptChooseDatabase;
            // Silent mode hides the warning but still returns false on a problem.
            if (problem != null && !silentMode)
                Messages.ShowWarning(problem, MessageBoxCaption);
            return problem == null;
        }

        /// <summary>Tries the connection (or the backup files); shows why it fails.</summary>
        public bool CheckConnect()
        {
            try
            {
                // For Backup, only file existence is checked, and an empty list passes; the
                // Database and Snapshot sources both try a SQL connection.
                if (SourceType == DataSourceType.Backup)
                {
                    foreach (string file in BackupFiles)
                        if (!File.Exists(file))
                            throw new FileNotFoundException("The backup file " + file + " does not exist.");
                    return true;
                }
                // The connection is opened and closed at once, only to prove that the settings
                // work.
                using (SqlConnection connection = new SqlConnection(ConnectionString))
                    connection.Open();
                return true;
            }
            catch (Exception ex)
            {
                Messages.ShowWarning(ex.Message, MessageBoxCaption);
                return false;
            }
        }

        private void ChooseBackupFiles()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Multiselect = true;
                dialog.InitialDirectory = InitialDirectory;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // All selected files replace the previous list.
                    BackupFiles = dialog.FileNames;
                    // FileName is the first selected file; its folder becomes the starting folder
                    // of the next dialog.
                    InitialDirectory = Path.GetDirectoryName(dialog.FileName);
                    // Called here because the read-only text box has no change handler wired to
                    // SetDirty.
                    SetDirty();
                }
            }
        }

        private void OnServerOptionsChanged()
        {
            if (ServerOptionsChanged != null)
                ServerOptionsChanged(this, EventArgs.Empty);
        }

        private void ChooseSnapshot()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.InitialDirectory = InitialDirectory;
                // The text change this causes runs ShowSnapshotInfo and SetDirty; InitialDirectory
                // is not updated.
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    SnapshotFilename = dialog.FileName;
            }
        }

        /// <summary>Shows what the snapshot file says about its database, when asked to.</summary>
        private void ShowSnapshotInfo()
        {
            // Starts as null, so the label is cleared when no handler is attached or the handler
            // gives nothing.
            ISnapshotInfo info = null;
            if (SnapshotInfoNeededEvent != null)
                SnapshotInfoNeededEvent(SnapshotFilename, out info);
            // Reads as "ServerName.DatabaseName, taken DateCreated", using the values from the
            // snapshot info.
            lblSnapshotInfo.Text = info == null ? string.Empty
                : string.Format("{0}.{1}, taken {2}", info.ServerName, info.DatabaseName, info.DateCreated);
        }

        private void UpdateState()
        {
            bool snapshot = m_sourceType == DataSourceType.Snapshot;
            // A snapshot counts as a kind of backup here, so the server rows are hidden for both
            // Backup and Snapshot.
            bool backup = m_sourceType == DataSourceType.Backup || snapshot;
            foreach (Control control in new Control[] { lblServer, cmbServer, lblAuthentication, cmbAuthentication, lblLogin, txtLogin, lblPassword, txtPassword })
                control.Visible = !backup;
            chkStorePassword.Visible = !backup && m_storePasswordVisible;
            lblSource.Visible = cmbSourceType.Visible = m_isSourceTypeVisible;
            lblDatabase.Visible = cmbDatabase.Visible = !backup && !m_isServerOnly;
            // The backup row shows only for Backup itself; for Snapshot the snapshot row replaces
            // it.
            lblBackup.Visible = txtBackupFiles.Visible = btnBackupFiles.Visible = backup && !snapshot;
            lblSnapshot.Visible = txtSnapshot.Visible = btnSnapshot.Visible = snapshot;
            // IsSnapshotInfoVisible does not call UpdateState, so a change to it takes effect at
            // the next call.
            lblSnapshotInfo.Visible = snapshot && IsSnapshotInfoVisible;
            // Reads the authentication index, so it follows each change through the authentication
            // handler.
            txtLogin.Enabled = txtPassword.Enabled = chkStorePassword.Enabled = !TrustedConnection;
        }
    }
}
