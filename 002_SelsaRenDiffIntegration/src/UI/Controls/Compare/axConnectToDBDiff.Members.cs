/*
 * Lets the user pick one comparison source (backup, live database, snapshot, source-control
 * project or script folder) and exposes that choice through the database, source-control,
 * script-folder and backup interfaces. Backup, live database and snapshot sources are delegated to
 * the embedded axConnectToDBCommon control. Source-control and script-folder sources are held in
 * scConnection, localScriptPath and the collation and server-version combos. A change in the
 * source-type combo runs CheckInterface, which shows either the embedded control or the gbxSc
 * panel, and LoadOptions restores all of this from another IDiffDatabaseInfo. Edits mark the
 * control dirty through SetDirty, which is muted while loadingState is true.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using SelsaRen.Common;
using SelsaRen.Common.Db;
using SelsaRen.Common.Misc;
using SelsaRen.Common.Scripting;
using SelsaRen.Common.SourceControl;
using SelsaRen.Common.UI.Controls;
using SelsaRen.Common.UI.Forms;
using SelsaRen.Diff.Engine;
using SelsaRen.Diff.Engine.Datasources;
using SelsaRen.Diff.Engine.Db;
using SelsaRen.Diff.Engine.Helper;
using SelsaRen.Diff.Engine.Options;
using SelsaRen.Diff.Engine.SourceControls;
using SelsaRen.Diff.UI;
using SelsaRen.Diff.UI.Forms;
using Janus.Windows.EditControls;
using Janus.Windows.UI;
using Janus.Windows.UI.Tab;

namespace SelsaRen.Diff.Integration.UI.Controls.Compare
{
    internal partial class AxConnectToDBDiff : AxUserControl, IDiffDatabaseInfo, IDatabaseInfo, ISCConnectionInfo, IScriptFolderDatasource, ISupportHelp, IBackupDatasource
    {
        /// <summary>
        /// Source-control settings edited by the wizard. The instance is readonly and updated in
        /// place through Init, so the reference returned by ConnectionInfo keeps tracking later
        /// edits.
        /// </summary>
        private readonly SCConnectionInfo scConnection = new SCConnectionInfo();
        /// <summary>
        /// Starts true so SetDirty calls made while the constructor fills combos and attaches
        /// handlers are ignored. OnLoad clears it, and LoadOptions sets it for the duration of a
        /// load and then restores the previous value.
        /// </summary>
        private bool loadingState = true;
        /// <summary>
        /// Script folder path, kept trimmed and never null because the setter maps null to an empty
        /// string.
        /// </summary>
        private string localScriptPath = string.Empty;
        /// <summary>
        /// Chooses which of the two shared mapping tables (MapDbTypeToFileName1 when true,
        /// MapDbTypeToFileName2 when false) the wizard and the mappings dialog read and write. The
        /// owner sets it through IsSourceDataSource.
        /// </summary>
        private bool isSource = true;

        public AxConnectToDBDiff()
        {
            InitializeComponent();
            // The combos are filled before the OnModified handlers are attached below, so their
            // initial selections do not go through OnModified.
            PopulateCollations();
            PopulateServerVersionCombo();

            // These values override some of the designer's settings, for example
            // AutoRefreshDatabases, which the designer sets to false.
            axConnectToDBCommon.AutoRefreshDatabases = true;
            axConnectToDBCommon.DataMode = false;
            axConnectToDBCommon.IsDatabaseSource = true;
            axConnectToDBCommon.IsServerOnly = false;
            axConnectToDBCommon.IsSnapshotInfoVisible = true;
            axConnectToDBCommon.IsSourceTypeVisible = false;
            axConnectToDBCommon.StorePasswordVisible = true;
            
            // If building the backup collection throws, the exception is swallowed and the
            // embedded control keeps the BackupInfo the designer gave it (null).
            try
            {
                axConnectToDBCommon.BackupInfo = new DiffBackupFileCollection();
            }
            catch(Exception)
            {
                
            }
            
               
            // The designer also attaches axConnectToDBCommon_OptionsChanged, which is empty. This
            // handler is the one that marks the control dirty.
            axConnectToDBCommon.OptionsChanged += Ax_OptionsChanged;
            axConnectToDBCommon.CheckSnapshot += Ax_CheckSnapshot;
            axConnectToDBCommon.SnapshotInfoNeededEvent += AxSnapshotInfoNeeded;
            axConnectToDBCommon.ServerListChanged += OnChangeServer;
            // The embedded control only handles database-like sources. Source control and script
            // folder are handled by the gbxSc panel of this control.
            axConnectToDBCommon.SetAvailableDataSources(DataSourceType.Backup | DataSourceType.LiveDb | DataSourceType.Snapshot);
            // Fills the source combo with its change handler detached, so CheckInterface is not
            // run here. Panel visibility follows the next source change or LoadOptions.
            UpdateDataSourceCombo();
            // Shows the current scConnection values in the card grid, with N/A for any empty
            // field.
            LoadSourceControlGridInfo();

            edtFolder.TextChanged += OnModified;
            cmbCollations.SelectedValueChanged += OnModified;
            // The SizeChanged handler only fires on later resizes, so it is called once here to
            // match the button height to the edit box.
            edtFolder_SizeChanged(this, EventArgs.Empty);
            cmbServerVersion.SelectedValueChanged += OnModified;
        }

        /// <summary>
        /// Returns the same SCConnectionInfo instance that this control edits, not a snapshot of
        /// its values.
        /// </summary>
        public SCConnectionInfo ConnectionInfo
        {
            get { return scConnection; }
        }

        /// <summary>
        /// Replaces the local database settings file in the source-control working folder with a
        /// fresh copy. It returns early when CheckConnect fails, and for the SourceControl type
        /// CheckConnect passes whenever that type is supported. A native connection uses
        /// SCFolderInfo and any other connection uses SccFolderInfo; both are initialised with this
        /// control as their connection info.
        /// </summary>
        private void GetDatabaseSettingsInfoFromSC()
        {
            if (!CheckConnect())
                return;

            ScFolderInfoBase scFolderInfo;
            if (scConnection.IsNative)
                scFolderInfo = new SCFolderInfo();
            else
                scFolderInfo = new SelsaRen.Diff.Engine.SourceControls.Scc.SccFolderInfo(scConnection);

            scFolderInfo.Init(this);

            string databaseSettingsPath = scConnection.WorkingFolder + "\\" + DatabaseSettingsInfo.DatabaseSettingsFileName;
            if (System.IO.File.Exists(databaseSettingsPath))
            {
                // File.Delete throws on a read-only file, so the read-only attribute is cleared
                // first. The local copy is removed so that ReloadFile writes a fresh one.
                System.IO.File.SetAttributes(databaseSettingsPath, System.IO.File.GetAttributes(databaseSettingsPath) & ~System.IO.FileAttributes.ReadOnly);
                System.IO.File.Delete(databaseSettingsPath);
            }

            // Source-control errors are ignored. The settings file may then be missing when
            // LoadDatabaseSettingsInfo reads the working folder afterwards.
            try
            {
                scFolderInfo.ReloadFile(DatabaseSettingsInfo.DatabaseSettingsFileName);
            }
            catch (SourceControlErrorException)
            {
            }

        }

        /// <summary>
        /// Binds the card grid to a new one-row DbInfo table with Type, Project, Version and
        /// Working Folder columns built from scConnection. An empty label is shown as Latest, and a
        /// label such as v2 is shown as "Labeled as v2". Empty values become N/A through
        /// GetTextValue.
        /// </summary>
        private void LoadSourceControlGridInfo()
        {
            ISCConnectionInfo scConnectionInfo = scConnection;
            string projectPath = null;
            string sourceControlLabel = null;
            string sourceControlType = null;
            string sourceControlWorkingFolder = null;
            if (scConnectionInfo != null)
            {


                sourceControlType = scConnectionInfo.SourceControlType;
                projectPath = scConnectionInfo.ProjectPath;
                sourceControlLabel = scConnectionInfo.Label;

                if (string.IsNullOrEmpty(scConnectionInfo.Label))
                {
                    sourceControlLabel = "Latest";
                }
                else
                {
                    sourceControlLabel = string.IsNullOrEmpty(sourceControlLabel)
                                    ? sourceControlLabel
                                    : "Labeled as " + sourceControlLabel;
                }

                sourceControlWorkingFolder = scConnectionInfo.WorkingFolder;
            }
            // A new DataSet is built on every call, and RetrieveStructure regenerates the grid
            // columns from it, so repeated calls replace the earlier binding.
            DataSet dst = new DataSet();
            DataTable dbInfo = new DataTable("DbInfo");

            dbInfo.Columns.Add("Type");
            dbInfo.Columns.Add("Project");
            dbInfo.Columns.Add("Version");
            dbInfo.Columns.Add("Working Folder");

            dbInfo.Rows.Add(GetTextValue(sourceControlType), GetTextValue(projectPath),
                            GetTextValue(sourceControlLabel), GetTextValue(sourceControlWorkingFolder));

            dst.Tables.Add(dbInfo);
            gexSCInfo.DataSource = dst;
            gexSCInfo.DataMember = "DbInfo";
            gexSCInfo.RetrieveStructure();
        }

        /// <summary>
        /// Maps null or empty text to N/A for display in the grid.
        /// </summary>
        private static string GetTextValue(string value)
        {
            return string.IsNullOrEmpty(value) ? "N/A" : value;
        }

        /// <summary>
        /// Raised by the embedded control and called after a source-type change. SetDirty ignores
        /// it while loadingState is set.
        /// </summary>
        private void Ax_OptionsChanged()
        {
            SetDirty();
        }

        /// <summary>
        /// Probes a snapshot file and, on success, installs it as the offline datasource. The
        /// current OfflineDatasource is freed and cleared first. If GetStream throws, the snapshot
        /// is disposed, false is returned and OfflineDatasource stays null. CheckConnect also uses
        /// this for snapshot sources.
        /// </summary>
        private bool Ax_CheckSnapshot(string filePath)
        {
            Engine.Db.Snapshot snapshot = new SelsaRen.Diff.Engine.Db.Snapshot(filePath);
            OfflineDatasource = null;
            try
            {
                snapshot.GetStream();
                OfflineDatasource = new SnapshotDataSource(snapshot);
                return true;
            }
            catch (Exception)
            {
                snapshot.Dispose();
                return false;
            }
        }

        /// <summary>
        /// Login and the other plain connection properties below forward to the embedded control
        /// through DbInfoInternal.
        /// </summary>
        [Browsable(false)]
        public string Login
        {
            get { return DbInfoInternal.Login; }
            set { DbInfoInternal.Login = value; }
        }

        /// <summary>
        /// A diff-aware source is loaded through LoadOptions with doPopulate set, so its source
        /// type and its source-control or script-folder settings come across. A plain IDatabaseInfo
        /// is copied into the embedded control only.
        /// </summary>
        public void Clone(IDatabaseInfo dbInfo)
        {
            if (dbInfo is IDiffDatabaseInfo)
                LoadOptions((IDiffDatabaseInfo)dbInfo, true, true);
            else
                axConnectToDBCommon.Clone(dbInfo, true);
        }

        public void Clone(IDiffDatabaseInfo dbInfo)
        {
            LoadOptions(dbInfo, true, true);
        }

        /// <summary>
        /// The display name is computed by DiffSession from this control's current settings.
        /// </summary>
        public string DatasourceDisplayName
        {
            get { return DiffSession.GetDisplayName(this); }
        }

        /// <summary>
        /// Validates only the source-control connection. CheckCorrectness calls this before
        /// checking the source-control fields.
        /// </summary>
        void IDiffDatabaseInfo.ValidateSettings()
        {
            DiffSession.ValidateSettings(scConnection);
        }

        [Browsable(false)]
        public bool TrustedConnection
        {
            get { return DbInfoInternal.TrustedConnection; }
            set { DbInfoInternal.TrustedConnection = value; }
        }

        /// <summary>
        /// Reports the embedded control's source type. The setter ignores assignments;
        /// CheckInterface sets the embedded control's SourceType directly.
        /// </summary>
        public DataSourceType SourceType
        {
            get { return axConnectToDBCommon.SourceType; }
            set { } // SourceType considered readonly.
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string ServerName
        {
            get { return DbInfoInternal.ServerName; }
            set { DbInfoInternal.ServerName = value; }
        }

        /// <summary>
        /// The embedded control viewed as IDatabaseInfo. Most connection properties of this class
        /// read and write through it.
        /// </summary>
        private IDatabaseInfo DbInfoInternal
        {
            get { return axConnectToDBCommon; }
        }

        [Browsable(false)]
        public string ConnectionString
        {
            get { return ""; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Password
        {
            get { return DbInfoInternal.Password; }
            set { DbInfoInternal.Password = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string SnapshotFilename
        {
            get
            {
                return axConnectToDBCommon.SnapshotFilename;
            } 
            set
            {
                axConnectToDBCommon.SnapshotFilename = value;
            }
        }

        /// <summary>
        /// Reports true and ignores assignments.
        /// </summary>
        [Category("SelsaRen")]
        public bool ShowSystemDatabase { get { return true; } set { } }

        [Browsable(false)]
        public string DatabaseName
        {
            get
            {
                return axConnectToDBCommon.DatabaseName;

            }
            set
            {
                axConnectToDBCommon.DatabaseName = value;
            }
        }

        [Browsable(false)]
        public bool StoreEncryptedPassword
        {
            get { return DbInfoInternal.StoreEncryptedPassword; }
            set { DbInfoInternal.StoreEncryptedPassword = value; }
        }

        [Browsable(false), ReadOnly(true)]
        public uint Timeout
        {
            get { return DbInfoInternal.Timeout; }
            set { DbInfoInternal.Timeout = value; }
        }

        [Browsable(false)]
        public bool Pooling
        {
            get { return DbInfoInternal.Pooling; }
            set { DbInfoInternal.Pooling = value; }
        }

        /// <summary>
        /// Reads the source-type combo. It falls back to LiveDb when nothing is selected or the
        /// value is not a DiffDataSourceType, such as during a rebuild in UpdateDataSourceCombo.
        /// Setting it changes the combo, which runs CheckInterface and Ax_OptionsChanged whenever
        /// the change handler is attached.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(true)]
        public DiffDataSourceType DiffSourceType
        {
            get
            {
                if (cmbSourceType.SelectedValue is DiffDataSourceType)
                    return (DiffDataSourceType)cmbSourceType.SelectedValue;

                return DiffDataSourceType.LiveDb;
            }
            set
            {
                cmbSourceType.SelectedValue = value;
            }
        }

        /// <summary>
        /// In ScriptFolder mode the getter first copies the edit box text in through the trimming
        /// setter, so for a box holding " scripts " it returns "scripts". In other modes it returns
        /// the stored value, for example the working folder that LoadOptions stores for source
        /// control.
        /// </summary>
        public string LocalScriptPath
        {
            get
            {
                if (DiffDataSourceType.ScriptFolder == DiffSourceType)
                {
                    if (localScriptPath != edtFolder.Text)
                        LocalScriptPath = edtFolder.Text;
                }
                return localScriptPath;
            }
            set
            {
                if (value == null)
                    localScriptPath = string.Empty;
                else
                    localScriptPath = value.Trim();
            }
        }

        /// <summary>
        /// Returns Collations.DefaultCollation when the combo text is empty. The setter assigns the
        /// text and, if that leaves no selected value, selects the default collation instead.
        /// </summary>
        public string DefaultCollation
        {
            get
            {
                var collation = cmbCollations.Text;

                if (string.IsNullOrEmpty(collation))
                    collation = Collations.DefaultCollation;

                return collation;
            }
            set
            {
                cmbCollations.Text = value;

                if (null == cmbCollations.SelectedValue)
                    cmbCollations.SelectedValue = Collations.DefaultCollation;
            }
        }

        /// <summary>
        /// Returns SQLServer2000 when no ScriptCompatibilityLevel is selected. GetSupportedTypes
        /// compares this value by enum order.
        /// </summary>
        public ScriptCompatibilityLevel CompatibilityLevel
        {
            get
            {
                if (cmbServerVersion.SelectedValue is ScriptCompatibilityLevel)
                    return (ScriptCompatibilityLevel)cmbServerVersion.SelectedValue;

                return ScriptCompatibilityLevel.SQLServer2000;
            }
            set
            {
                cmbServerVersion.SelectedValue = value;
            }
        }

        #region ISCConnectionInfo Members

        /// <summary>
        /// These explicit ISCConnectionInfo members forward to scConnection, so code holding this
        /// control as ISCConnectionInfo edits the same object the grid and the wizard use.
        /// </summary>
        string ISCConnectionInfo.SourceControlType
        {
            get { return scConnection.SourceControlType; }
            set { scConnection.SourceControlType = value; }
        }

        string ISCConnectionInfo.Server
        {
            get { return scConnection.Server; }
            set { scConnection.Server = value; }
        }

        string ISCConnectionInfo.UserName
        {
            get { return scConnection.UserName; }
            set { scConnection.UserName = value; }
        }

        string ISCConnectionInfo.Password
        {
            get { return scConnection.Password; }
            set { scConnection.Password = value; }
        }

        string ISCConnectionInfo.Repository
        {
            get { return scConnection.Repository; }
            set { scConnection.Repository = value; }
        }

        string ISCConnectionInfo.ProjectPath
        {
            get { return scConnection.ProjectPath; }
            set { scConnection.ProjectPath = value; }
        }

        string ISCConnectionInfo.Label
        {
            get { return scConnection.Label; }
            set { scConnection.Label = value; }
        }

        string ISCConnectionInfo.AuxProjectPath
        {
            get { return scConnection.AuxProjectPath; }
            set { scConnection.AuxProjectPath = value; }
        }

        string ISCConnectionInfo.ConnectionString
        {
            get { return scConnection.ConnectionString; }
        }

        bool ISCConnectionInfo.IsNative
        {
            get { return scConnection.IsNative; }
            set { scConnection.IsNative = value; }
        }

        bool ISCConnectionInfo.StoreEncryptedPassword
        {
            get { return scConnection.StoreEncryptedPassword; }
            set { scConnection.StoreEncryptedPassword = value; }
        }

        string ISCConnectionInfo.WorkingFolder
        {
            get { return scConnection.WorkingFolder; }
            set { scConnection.WorkingFolder = value; }
        }

        #endregion

        #region IBackupDatasource Members

        /// <summary>
        /// Backup folder and file list forward to the embedded control.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string InitialDirectory
        {
            get { return axConnectToDBCommon.InitialDirectory; }
            set { axConnectToDBCommon.InitialDirectory = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string[] BackupFiles
        {
            get
            {
                    return axConnectToDBCommon.BackupFiles;
            }
            set
            {
                axConnectToDBCommon.BackupFiles = value;
            }
        }

        #endregion

        #region IOfflineDiffDatasource Members

        /// <summary>
        /// Offline datasource owned by this control. The setter frees the previous datasource only
        /// when a different reference is assigned, so reassigning the current one does not free it.
        /// Assigning null frees and clears it.
        /// </summary>
        private IDatasource datasource;
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IDatasource OfflineDatasource
        {
            get { return datasource; }
            set
            {
                if (datasource != value)
                {
                    if (null != datasource)
                        datasource.Free();
                    datasource = value;
                }   
            }
        }

        #endregion

        /// <summary>
        /// Shows the topic for the current source type and marks the request handled before calling
        /// the base handler.
        /// </summary>
        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            ShowHelp();
            // Set the Handled property of HelpEventArgs to true to indicate 
            // that the help request has been handled.
            hevent.Handled = true;

            base.OnHelpRequested(hevent);
        }
        /// <summary>
        /// Picks a help topic from DiffSourceType. LiveDb and any value not listed share the
        /// database topic.
        /// </summary>
        public void ShowHelp()
        {
            string helpTopic;
            switch (DiffSourceType)
            {
                case DiffDataSourceType.LiveDb:
                default:
                    helpTopic = "Choosing_Databases.htm";
                    break;
                case DiffDataSourceType.Snapshot:
                    helpTopic = "Choosing_a_Snapshot.htm";
                    break;
                case DiffDataSourceType.Backup:
                    helpTopic = "Choosing_a_Backup.htm";
                    break;
                case DiffDataSourceType.SourceControl:
                    helpTopic = "source_control.htm";
                    break;
                case DiffDataSourceType.ScriptFolder:
                    helpTopic = "Manage_Scripts_Folder.htm";
                    break;
            }
            ProductHelp.ShowTopic(this, helpTopic);
        }

        /// <summary>
        /// Lays out the page for the selected source type, so a DiffDataSourceType must be selected
        /// when this runs. An unsupported type produces a warning and the combo is forced to
        /// LiveDb. If the change handler is attached, that assignment runs this method again for
        /// LiveDb, and the outer call then continues with LiveDb as well.
        /// </summary>
        private void CheckInterface()
        {
            DiffDataSourceType sourceType = (DiffDataSourceType)cmbSourceType.SelectedValue;
            if (!Core.IsSupportedDatasourceType(sourceType))
            {
                string warningType = "Selected";
                if (sourceType == DiffDataSourceType.Backup) warningType = "Backup";
                else if (sourceType == DiffDataSourceType.ScriptFolder) warningType = "Script folder";
                else if (sourceType == DiffDataSourceType.SourceControl) warningType = "Source control";
                sourceType = DiffDataSourceType.LiveDb;
                cmbSourceType.SelectedValue = DiffDataSourceType.LiveDb;

                Messages.ShowWarning(warningType + " datasources are supported only in Diff Pro version");
            }
            // Layout is suspended while several panels change visibility and is resumed in
            // finally, even if an assignment throws.
            this.SuspendLayout();
            try
            {
                switch (sourceType)
                {
                    // Database-like sources show the embedded control, hide the source-control
                    // panel and map the diff type one-to-one onto the embedded control's
                    // SourceType.
                    case DiffDataSourceType.LiveDb:
                    case DiffDataSourceType.Snapshot:
                    case DiffDataSourceType.Backup:
                        axConnectToDBCommon.Visible = axConnectToDBCommon.Enabled = true;
                        gbxSc.Visible = gbxSc.Enabled = false;
                        switch (sourceType)
                        {
                            case DiffDataSourceType.Backup:
                                axConnectToDBCommon.SourceType = global::SelsaRen.Common.Db.DataSourceType.Backup;
                                break;
                            case DiffDataSourceType.LiveDb:
                                axConnectToDBCommon.SourceType = global::SelsaRen.Common.Db.DataSourceType.LiveDb;
                                break;
                            case DiffDataSourceType.Snapshot:
                                axConnectToDBCommon.SourceType = global::SelsaRen.Common.Db.DataSourceType.Snapshot;
                                break;
                        }
                        break;
                    // Both file-based sources show gbxSc. The script folder shows the folder row
                    // and source control shows the settings card; the collation and server-version
                    // group is left visible in both.
                    case DiffDataSourceType.SourceControl:
                    case DiffDataSourceType.ScriptFolder:
                        axConnectToDBCommon.Visible = axConnectToDBCommon.Enabled = false;
                        gbxSc.Visible = gbxSc.Enabled = true;
                        if (DiffDataSourceType.ScriptFolder == sourceType)
                        {
                            gbxFolderPath.Enabled = gbxFolderPath.Visible = true;
                            gbxSCSettings.Enabled = gbxSCSettings.Visible = false;
                        }
                        else
                        {
                            gbxFolderPath.Enabled = gbxFolderPath.Visible = false;
                            gbxSCSettings.Enabled = gbxSCSettings.Visible = true;
                        }
                        break;
                }
            }
            finally
            {
                this.ResumeLayout(true);
            }
        }

        /// <summary>
        /// The layout is updated before the dirty flag is set.
        /// </summary>
        private void cmbSourceType_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckInterface();

            Ax_OptionsChanged();
        }

        public void RefreshServerList(bool keepSelectedServer)
        {
            axConnectToDBCommon.RefreshServerList(keepSelectedServer);
        }

        /// <summary>
        /// Raised again for subscribers whenever the embedded control reports a server list change,
        /// through OnChangeServer.
        /// </summary>
        public event EventHandler ServerListChanged;
        protected void OnServerListChanged()
        {
            if (this.ServerListChanged != null)
                ServerListChanged(this, EventArgs.Empty);
        }

        private void OnChangeServer(object sender, EventArgs e)
        {
            OnServerListChanged();
        }

        /// <summary>
        /// Called when the inner control needs details about a snapshot. The current offline source
        /// is freed and cleared, then replaced by the new snapshot. info is null for an empty path
        /// or an invalid snapshot, but the data source is still replaced even when the snapshot is
        /// invalid.
        /// </summary>
        private void AxSnapshotInfoNeeded(string snapshotFile, out ISnapshotInfo info)
        {
            // The setter frees the current source once.
            OfflineDatasource = null;

            if (string.IsNullOrEmpty(snapshotFile))
            {
                info = null;
            }
            else
            {
                // The snapshot is kept through the new datasource and is not disposed here, even
                // when its header turns out to be invalid.
                Engine.Db.Snapshot snapshot = new SelsaRen.Diff.Engine.Db.Snapshot(snapshotFile);
                OfflineDatasource = new SnapshotDataSource(snapshot);
                var dbInfoData = new SnapshotInfo(snapshot);
                info = dbInfoData.IsValid ? dbInfoData : null;
                
            }
        }

        /// <summary>
        /// Reads the server name, database name and creation date from a snapshot once, at
        /// construction. The two version outputs are discarded. IsValid is the result of
        /// GetSnapshotInfo, and DateCreated is formatted with the current culture.
        /// </summary>
        private class SnapshotInfo : ISnapshotInfo
        {
            private readonly string serverName;
            private readonly string databaseName;
            private readonly DateTime creationDate;
            private readonly bool isValid;
            public string ServerName { get { return serverName; } }
            public string DateCreated { get { return creationDate.ToString(); } }
            public string DatabaseName { get { return databaseName; } }
            public bool IsValid { get { return isValid; } }

            public SnapshotInfo(Engine.Db.Snapshot sh)
            {
                int dummyMajorVersion, dummyMinorVersion;
                isValid = sh.GetSnapshotInfo(out serverName, out dummyMajorVersion, out databaseName, out dummyMinorVersion, out creationDate);
            }
        }

        /// <summary>
        /// Rebuilds the source-type items with the change handler detached, so clearing and
        /// refilling does not run CheckInterface or mark the control dirty. The finally block
        /// reattaches it even if the rebuild throws. The earlier value is remembered so a matching
        /// supported item can be reselected. Each unsupported item gets a suffix, alpha-formatted
        /// text and an icon at 40% opacity.
        /// </summary>
        private void UpdateDataSourceCombo()
        {
            cmbSourceType.SelectedIndexChanged -= cmbSourceType_SelectedIndexChanged;
            try
            {
                object sourceType = cmbSourceType.SelectedValue;
                cmbSourceType.Items.Clear();
                cmbSourceType.SelectedValue = null;
                var backupItem = cmbSourceType.Items.Add("Backup", DiffDataSourceType.Backup);
                backupItem.Image = global::SelsaRen.Common.UI.Images.Instance[SelsaRen.Common.UI.Png16.appbar_backup];
                if (Core.IsSupportedDatasourceType(DiffDataSourceType.Backup))
                {
                    if (DataSourceType.LiveDb.Equals(sourceType))
                        cmbSourceType.SelectedItem = backupItem;
                }
                else
                {
                    backupItem.Text += " (Diff Pro)";

                    // Unsupported items stay in the list but are drawn faded. CheckInterface
                    // rejects them with a warning if they are chosen.
                    backupItem.FormatStyle.ForeColorAlphaMode = AlphaMode.UseFormattingStyle;
                    backupItem.FormatStyle.Alpha = 100;
                    backupItem.Image = global::SelsaRen.Diff.UI.Commons.SetImageOpacity(backupItem.Image, .4);
                }

                var liveDbItem = cmbSourceType.Items.Add("Database", DiffDataSourceType.LiveDb);
                liveDbItem.Image = global::SelsaRen.Common.UI.Images.Instance[SelsaRen.Common.UI.Png16.appbar_database];
                if (Core.IsSupportedDatasourceType(DiffDataSourceType.LiveDb))
                {
                    if (DataSourceType.LiveDb.Equals(sourceType))
                        cmbSourceType.SelectedItem = liveDbItem;
                }
                else
                {
                    liveDbItem.Text += " (Diff Pro)";

                    liveDbItem.FormatStyle.ForeColorAlphaMode = AlphaMode.UseFormattingStyle;
                    liveDbItem.FormatStyle.Alpha = 100;
                    liveDbItem.Image = global::SelsaRen.Diff.UI.Commons.SetImageOpacity(liveDbItem.Image, .4);
                }

                var snapshotItem = cmbSourceType.Items.Add("Snapshot", DiffDataSourceType.Snapshot);
                snapshotItem.Image = global::SelsaRen.Common.UI.Images.Instance[SelsaRen.Common.UI.Png16.appbar_delete_clock];
                if (Core.IsSupportedDatasourceType(DiffDataSourceType.Snapshot))
                {
                    if (DataSourceType.Snapshot.Equals(sourceType))
                        cmbSourceType.SelectedItem = snapshotItem;
                }
                else
                {
                    snapshotItem.Text += " (Diff Pro)";

                    snapshotItem.FormatStyle.ForeColorAlphaMode = AlphaMode.UseFormattingStyle;
                    snapshotItem.FormatStyle.Alpha = 100;
                    snapshotItem.Image = global::SelsaRen.Diff.UI.Commons.SetImageOpacity(snapshotItem.Image, .4);
                }

                var scItem = cmbSourceType.Items.Add("Source Control", DiffDataSourceType.SourceControl);
                scItem.Image = global::SelsaRen.Common.UI.Images.Instance[SelsaRen.Common.UI.Png16.appbar_tag];
                if (Core.IsSupportedDatasourceType(DiffDataSourceType.SourceControl))
                {
                    if (DiffDataSourceType.SourceControl.Equals(sourceType))
                        cmbSourceType.SelectedItem = scItem;
                }
                else
                {
                    scItem.Text += " (Diff Pro)";

                    scItem.FormatStyle.ForeColorAlphaMode = AlphaMode.UseFormattingStyle;
                    scItem.FormatStyle.Alpha = 100;
                    scItem.Image = global::SelsaRen.Diff.UI.Commons.SetImageOpacity(scItem.Image, .4);
                }

                var scriptFolderItem = cmbSourceType.Items.Add("Script Folder", DiffDataSourceType.ScriptFolder);
                scriptFolderItem.Image = global::SelsaRen.Common.UI.Images.Instance[SelsaRen.Common.UI.Png16.appbar_page_copy];
                if (Core.IsSupportedDatasourceType(DiffDataSourceType.ScriptFolder))
                {
                    if (DiffDataSourceType.ScriptFolder.Equals(sourceType))
                        cmbSourceType.SelectedItem = scriptFolderItem;
                }
                else
                {
                    scriptFolderItem.Text += " (Diff Pro)";

                    scriptFolderItem.FormatStyle.ForeColorAlphaMode = AlphaMode.UseFormattingStyle;
                    scriptFolderItem.FormatStyle.Alpha = 100;
                    scriptFolderItem.Image = global::SelsaRen.Diff.UI.Commons.SetImageOpacity(scriptFolderItem.Image, .4);
                }

                // If no earlier value matched, the first item in the combo's order is selected;
                // the designer sets the combo to Sorted.
                if (null == cmbSourceType.SelectedValue && cmbSourceType.Items.Count > 0)
                    cmbSourceType.SelectedValue = cmbSourceType.Items[0].Value;
            }
            finally
            {
                cmbSourceType.SelectedIndexChanged += cmbSourceType_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// Write-only pass-through to the embedded control.
        /// </summary>
        internal string MessageBoxCaption
        {
            set
            {
                axConnectToDBCommon.MessageBoxCaption = value;
            }
        }

        /// <summary>
        /// Set by the owner to choose between the two mapping tables; see isSource.
        /// </summary>
        internal bool IsSourceDataSource
        {
            set
            {
                isSource = value;
            }
        }

        /// <summary>
        /// Loads the database settings file from a folder and pushes its collation, server version,
        /// server name and database name into this control. The combo assignments raise
        /// SelectedValueChanged, which reaches SetDirty. It runs after a source-control connection
        /// change, a folder browse, or leaving an edited folder box.
        /// </summary>
        void LoadDatabaseSettingsInfo(string localPath)
        {
            DatabaseSettingsInfo info = new DatabaseSettingsInfo();
            info.Load(localPath);
            cmbCollations.SelectedValue = info.Collation;
            cmbServerVersion.SelectedValue = info.ServerVersion;
            ServerName = info.ServerName;
            DatabaseName = info.DatabaseName;
        }

        /// <summary>
        /// Checks correctness silently, without moving focus.
        /// </summary>
        public bool CheckFilled()
        {
            return CheckCorrectness(true);
        }

        /// <summary>
        /// Unsupported types fail. A live database is checked with a real connection, a snapshot is
        /// probed with Ax_CheckSnapshot (which replaces OfflineDatasource), and the remaining types
        /// pass without checks.
        /// </summary>
        public bool CheckConnect()
        {
            if (!Core.IsSupportedDatasourceType(DiffSourceType))
                return false;

            switch (DiffSourceType)
            {
                case DiffDataSourceType.LiveDb:
                    return CheckConnection();
                case DiffDataSourceType.Snapshot:
                    return Ax_CheckSnapshot(axConnectToDBCommon.SnapshotFilename);
                default:
                    return true;
            }
        }

        /// <summary>
        /// Copies the embedded control's settings into a new Database, connects and reads
        /// DBVersion. Any failure reaches the caller as an exception rather than as false, and the
        /// finally block closes the connection either way.
        /// </summary>
        private bool CheckConnection()
        {
            SelsaRen.Common.Db.Database database = new SelsaRen.Common.Db.Database();
            try
            {
                database.DatabaseInfo.Clone(axConnectToDBCommon);
                database.Connect();
                var dbVersion = database.DBVersion;
            }
            finally
            {
                database.CloseConnection();
            }
            return true;
        }

        /// <summary>
        /// Unsupported source control fails. Non-native connections pass without field checks. A
        /// native connection needs type, project path, server and working folder, and the working
        /// folder must exist. The first check that fails returns false and, unless silent, focuses
        /// the Edit button.
        /// </summary>
        private bool ValidateSourceControl(bool silentMode)
        {
            ISCConnectionInfo scInfo = scConnection;

            if (!Core.IsSupportedDatasourceType(DiffDataSourceType.SourceControl))
                return false;

            if (!scInfo.IsNative)
            {
                return true;
            }

            if( string.IsNullOrEmpty(scInfo.SourceControlType) )
            {
                if (!silentMode)
                    ActiveControl = btnEditSCInfo;
                return false;
            }

            if( string.IsNullOrEmpty(scInfo.ProjectPath) )
            {
                if (!silentMode)
                    ActiveControl = btnEditSCInfo;
                return false;
            }

            if( string.IsNullOrEmpty(scInfo.Server) )
            {
                if (!silentMode)
                    ActiveControl = btnEditSCInfo;
                return false;
            }

            if( string.IsNullOrEmpty(scInfo.WorkingFolder) )
            {
                if (!silentMode)
                    ActiveControl = btnEditSCInfo;
                return false;
            }

            if (!System.IO.Directory.Exists(scInfo.WorkingFolder))
            {
                if( !silentMode )
                    ActiveControl = btnEditSCInfo;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Fails when the script folder type is unsupported, the folder box is empty, or the folder
        /// does not exist. Unless silent, focus moves to the folder box.
        /// </summary>
        private bool ValidateScriptFolder(bool silentMode)
        {
            if (!Core.IsSupportedDatasourceType(DiffDataSourceType.ScriptFolder))
                return false;

            if (0 == edtFolder.Text.Length)
            {
                if (!silentMode)
                {
                    ActiveControl = edtFolder;
                    edtFolder.Focus();
                }
                return false;
            }

            if (!System.IO.Directory.Exists(edtFolder.Text))
            {
                if (!silentMode)
                    ActiveControl = edtFolder;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Dispatches on the source type. Source control runs ValidateSettings and then the field
        /// checks, the script folder runs the folder checks, and the database-like types defer to
        /// the embedded control.
        /// </summary>
        public bool CheckCorrectness(bool silentMode)
        {
            if (!Core.IsSupportedDatasourceType(DiffSourceType))
                return false;

            if (DiffDataSourceType.SourceControl == DiffSourceType)
            {
                ((IDiffDatabaseInfo)this).ValidateSettings();
                return ValidateSourceControl(silentMode);
            }

            if (DiffDataSourceType.ScriptFolder == DiffSourceType)
            {
                return ValidateScriptFolder(silentMode);
            }
            return axConnectToDBCommon.CheckCorrectness(silentMode);
        }

        /// <summary>
        /// Non-silent check that moves focus to the first invalid field.
        /// </summary>
        public bool CheckCorrectness()
        {
            return CheckCorrectness(false);
        }

        /// <summary>
        /// Fills the collation list from Collations.Get and selects the default collation.
        /// </summary>
        private void PopulateCollations()
        {
            cmbCollations.Items.Clear();
            foreach (var collation in Collations.Get())
                cmbCollations.Items.Add(collation);

            cmbCollations.SelectedValue = Collations.DefaultCollation;

        }

        /// <summary>
        /// Lists a readable name for each of the four known compatibility levels; any other enum
        /// value is not added. SQLServer2000 is selected by default.
        /// </summary>
        private void PopulateServerVersionCombo()
        {
            cmbServerVersion.Items.Clear();
            foreach (ScriptCompatibilityLevel item in Enum.GetValues(typeof(ScriptCompatibilityLevel)))
            {
                switch(item)
                {
                    case ScriptCompatibilityLevel.SQLServer2000:
                        cmbServerVersion.Items.Add("SQL 2000", item); 
                        break;
                    case ScriptCompatibilityLevel.SQLServer2005:
                        cmbServerVersion.Items.Add("SQL 2005", item);
                        break;
                    case ScriptCompatibilityLevel.SQLServer2008:
                        cmbServerVersion.Items.Add("SQL 2008", item);
                        break;
                    case ScriptCompatibilityLevel.SQLServer2012:
                        cmbServerVersion.Items.Add("SQL 2012", item);
                        break;
                }
            }
            cmbServerVersion.SelectedValue = ScriptCompatibilityLevel.SQLServer2000;
        }

        /// <summary>
        /// Marks the control dirty only after loading has finished and outside LoadOptions.
        /// </summary>
        protected override void SetDirty()
        {
            if (!loadingState)
                base.SetDirty();
        }

        /// <summary>
        /// The base load runs first, so changes made during it are still muted.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            loadingState = false;
        }

        protected override void ApplyUILanguage()
        {
            base.ApplyUILanguage();
        }

        #region Load/Save/Clone

        /// <summary>
        /// Loads without asking the embedded control to populate.
        /// </summary>
        public void LoadOptions(IDiffDatabaseInfo dbInfo, bool dbInfoIsCorrect)
        {
            LoadOptions(dbInfo, dbInfoIsCorrect, false);
        }

        /// <summary>
        /// Restores this control from dbInfo. The previous loading flag is saved and restored, so
        /// nested calls leave it intact. An unsupported source type is first rewritten to LiveDb on
        /// dbInfo itself, then one of three branches copies the settings for that type.
        /// </summary>
        public void LoadOptions(IDiffDatabaseInfo dbInfo, bool dbInfoIsCorrect, bool doPopulate)
        {
            bool bLoadingState = loadingState;
            loadingState = true;

            try
            {
                if (!Core.IsSupportedDatasourceType(dbInfo.DiffSourceType))
                {
                    dbInfo.DiffSourceType = DiffDataSourceType.LiveDb;
                }

                // For a script folder, dbInfo's own SourceType is set to LiveDb; on this class
                // that setter is a no-op. Writing the folder box sets isScriptFolderChanged, while
                // the dirty marking stays muted.
                if (dbInfo.DiffSourceType == DiffDataSourceType.ScriptFolder)
                {
                    DiffSourceType = DiffDataSourceType.ScriptFolder;
                    LocalScriptPath = ((IScriptFolderDatasource)dbInfo).LocalScriptPath;

                    dbInfo.SourceType = global::SelsaRen.Common.Db.DataSourceType.LiveDb;

                    edtFolder.Text = localScriptPath;
                    DefaultCollation = ((IScriptFolderDatasource)dbInfo).DefaultCollation;
                    CompatibilityLevel = ((IScriptFolderDatasource)dbInfo).CompatibilityLevel;
                }
                else if (dbInfo.DiffSourceType == DiffDataSourceType.SourceControl)
                {
                    
                    // dbInfo must also implement ISCConnectionInfo and IScriptFolderDatasource for
                    // these casts to succeed, as this class does.
                    DiffSourceType = DiffDataSourceType.SourceControl;
                    scConnection.Init( (ISCConnectionInfo)dbInfo );
                    LocalScriptPath = ((ISCConnectionInfo)dbInfo).WorkingFolder;
                    DatabaseName = dbInfo.DatabaseName;
                    LoadSourceControlGridInfo();
                    DiffSourceType = DiffDataSourceType.SourceControl;
                    DefaultCollation = ((IScriptFolderDatasource)dbInfo).DefaultCollation;
                    CompatibilityLevel = ((IScriptFolderDatasource)dbInfo).CompatibilityLevel;
                }
                else
                {
                    // When the source is another AxConnectToDBDiff, timeouts and encryption are
                    // read from its embedded control, because this class's own ExecutionTimeout
                    // and Encrypt return fixed values.
                    DiffSourceType = dbInfo.DiffSourceType;
                    axConnectToDBCommon.LoadOptions(dbInfo, dbInfoIsCorrect, doPopulate);
                    var axToDB = dbInfo as AxConnectToDBDiff;
                    if (axToDB != null)
                    {
                        axConnectToDBCommon.ExecutionTimeout = axToDB.axConnectToDBCommon.ExecutionTimeout;
                        axConnectToDBCommon.Timeout = axToDB.axConnectToDBCommon.Timeout;
                        axConnectToDBCommon.Encrypt = axToDB.axConnectToDBCommon.Encrypt;
                    }
                    else
                    {
                        axConnectToDBCommon.ExecutionTimeout = dbInfo.ExecutionTimeout;
                        axConnectToDBCommon.Timeout = dbInfo.Timeout;
                        axConnectToDBCommon.Encrypt = dbInfo.Encrypt;
                    }
                }

                // Run explicitly because assigning an unchanged combo value raises no change
                // event, and the layout must still match the loaded type.
                CheckInterface();
            }
            finally
            {
                loadingState = bLoadingState;
            }
        }

        /// <summary>
        /// SetMetadataCatalog gives the catalog the OfflineDatasource current at the time of the
        /// call. Later replacements of OfflineDatasource are not passed on to it.
        /// </summary>
        DatabaseMetadataCatalog dbCatalog = null;
        internal void SetMetadataCatalog(DatabaseMetadataCatalog catalog)
        {
            dbCatalog = catalog;
            if (null != dbCatalog)
                dbCatalog.Datasource = OfflineDatasource;
        }

        /// <summary>
        /// Copies into the embedded control only, passing the inverted flag to decide whether the
        /// source type is modified.
        /// </summary>
        public void Clone(IDiffDatabaseInfo dbInfo, bool doNotModifySourceType)
        {
            axConnectToDBCommon.Clone(dbInfo, !doNotModifySourceType);
        }

        /// <summary>
        /// Does nothing in design mode or for unsupported types. Source-control settings already
        /// live in scConnection, a script folder only copies the box text into LocalScriptPath, and
        /// the other types save through the embedded control.
        /// </summary>
        public void SaveOptions()
        {
            if (DesignMode)
                return;

            if (!Core.IsSupportedDatasourceType(DiffSourceType))
                return;

            switch (DiffSourceType)
            {
                case DiffDataSourceType.SourceControl:                        
                    return;
                case DiffDataSourceType.ScriptFolder:
                    LocalScriptPath = edtFolder.Text;
                    return;
            }

            axConnectToDBCommon.SaveOptions();
        }
        #endregion

        #region Source Control
        /// <summary>
        /// Opens the source-control wizard on the current connection, with the mapping table chosen
        /// by isSource and object types limited by the compatibility level. Recent connections are
        /// saved back whatever the result. On OK, the map and connection are copied in and the grid
        /// is refreshed. If the connection changed, the settings file is fetched from source
        /// control and loaded before the control is marked dirty.
        /// </summary>
        private void btnEditSCInfo_Click(object sender, EventArgs e)
        {
            using (SourceControlWizard wizard = new SourceControlWizard(SelsaRen.Diff.Engine.Options.Options.MapDbTypeToFileName, true))
            {
                wizard.ShowIcon = false;
                wizard.Map = isSource ? Commons.Tp.MapDbTypeToFileName1 : Commons.Tp.MapDbTypeToFileName2;
                wizard.ShowSelectorInMapFolders = true;
                wizard.SelectedConnection = scConnection;
                wizard.RecentConnections = GuiOptions.Instance.RecentSCConnections;
                wizard.SupportedTypes = GetSupportedTypes();
                DialogResult dr = wizard.ShowDialog(this);
                GuiOptions.Instance.RecentSCConnections = wizard.RecentConnections;
                if (DialogResult.OK == dr)
                {
                    if (isSource)
                        Commons.Tp.MapDbTypeToFileName1.InitFrom(wizard.Map);
                    else
                        Commons.Tp.MapDbTypeToFileName2.InitFrom(wizard.Map);
                    // Must be computed before Init overwrites scConnection with the wizard's
                    // connection.
                    bool bConnectionHasChanged = !scConnection.IsConnectionEqual(wizard.SelectedConnection);
                    scConnection.Init(wizard.SelectedConnection);
                    LoadSourceControlGridInfo();

                    if (bConnectionHasChanged)
                    {
                        GetDatabaseSettingsInfoFromSC();
                        LoadDatabaseSettingsInfo(scConnection.WorkingFolder);
                    }

                    SetDirty();
                }
            }
        }
        #endregion

        /// <summary>
        /// Shared handler for folder text, collation and server-version changes.
        /// </summary>
        private void OnModified(object sender, EventArgs e)
        {
            SetDirty();
        }

        public SelsaRen.Common.Db.BackupFileCollection BackupInfo { get { return axConnectToDBCommon.BackupInfo; } }

        /// <summary>
        /// Object classes accumulate by compatibility level. SQLServer2008, for example, yields the
        /// 2000, 2005 and 2008 classes but not the 2012 ones.
        /// </summary>
        private IEnumerable<SqlObjClass> GetSupportedTypes()
        {
            List<SqlObjClass> retVal = new List<SqlObjClass>(DiffBaseClass.SQL2000Classes);
            if (CompatibilityLevel >= ScriptCompatibilityLevel.SQLServer2005)
                retVal.AddRange(DiffBaseClass.SQL2005Classes);

            if (CompatibilityLevel >= ScriptCompatibilityLevel.SQLServer2008)
                retVal.AddRange(DiffBaseClass.SQL2008Classes);

            if (CompatibilityLevel >= ScriptCompatibilityLevel.SQLServer2012)
                retVal.AddRange(DiffBaseClass.SQL2012Classes);
            return retVal;
        }

        #region mapping exception handling
        /// <summary>
        /// Shows unhandled UI-thread exceptions raised while the mappings dialog is open.
        /// </summary>
        private void Application_ThreadException_FolderMappings(object sender, ThreadExceptionEventArgs e)
        {
            Messages.ShowException(e.Exception);
        }
        #endregion

        /// <summary>
        /// Returns without action, logging the fact, when script folders are unsupported.
        /// Application.ThreadException is hooked only while the modal mappings dialog runs and is
        /// unhooked in finally. The dialog receives the map chosen by isSource, the global map and
        /// the current folder text, and on OK its map is copied back and the control is marked
        /// dirty.
        /// </summary>
        private void btnConfigureMappings_Click(object sender, EventArgs e)
        {
            if (!Core.IsSupportedDatasourceType(DiffDataSourceType.ScriptFolder))
            {
                LogHelper.LogInformation("ConfigureMappings. DiffDataSourceType.ScriptFolder datasource is not supported");
                return;
            }
            try
            {
                Application.ThreadException += Application_ThreadException_FolderMappings;

                using (FolderMappings mapForm = new FolderMappings(isSource ? Commons.Tp.MapDbTypeToFileName1 : Commons.Tp.MapDbTypeToFileName2,
                    GuiOptions.Instance.MapDbTypeToFileName,  edtFolder.Text))
                {
                    mapForm.SupportedTypes = GetSupportedTypes();
                    mapForm.IsScriptFolderDataSource = DiffSourceType == DiffDataSourceType.ScriptFolder;
                    if (mapForm.ShowDialog() == DialogResult.OK)
                    {
                        if (isSource) Commons.Tp.MapDbTypeToFileName1.InitFrom(mapForm.Map);
                        else Commons.Tp.MapDbTypeToFileName2.InitFrom(mapForm.Map);
                        SetDirty();
                    }
                }
            }
            catch(Exception exception)
            {
                Messages.ShowException(exception);
            }
            finally
            {
                Application.ThreadException -= Application_ThreadException_FolderMappings;
            }
        }

        /// <summary>
        /// Reloads the settings file only if the folder text changed since the last time focus left
        /// the box. The flag is then reset, and the control is marked dirty on every leave.
        /// </summary>
        private void edtFolder_Leave(object sender, EventArgs e)
        {
            if (isScriptFolderChanged)
            {
                LoadDatabaseSettingsInfo(edtFolder.Text);
            }
            isScriptFolderChanged = false;
            SetDirty();
        }

        /// <summary>
        /// Set by any TextChanged, including programmatic assignments such as the one in
        /// LoadOptions, and cleared in edtFolder_Leave.
        /// </summary>
        private bool isScriptFolderChanged = false;
        private void edtFolder_TextChanged(object sender, EventArgs e)
        {
            isScriptFolderChanged = true;
        }

        /// <summary>
        /// Keeps the browse button as tall as the folder box.
        /// </summary>
        private void edtFolder_SizeChanged(object sender, EventArgs e)
        {
            btnFolder.Height = edtFolder.Height;
        }

        /// <summary>
        /// Starts browsing at the current folder if it exists, otherwise at the default working
        /// directory. On OK the path goes into the box and the settings file is loaded immediately;
        /// the TextChanged flag stays set, so the next leave reloads it again.
        /// </summary>
        private void btnFolder_Click(object sender, EventArgs e)
        {
            if (edtFolder.Text.Length > 0 && System.IO.Directory.Exists(edtFolder.Text))
                folderBrowserDialog.SelectedPath = edtFolder.Text;
            else
                folderBrowserDialog.SelectedPath = SelsaRen.Diff.Engine.Options.Options.GetDefaultWorkingDirectory();

            if (DialogResult.OK == folderBrowserDialog.ShowDialog(this))
            {
                edtFolder.Text = folderBrowserDialog.SelectedPath;
                LoadDatabaseSettingsInfo(folderBrowserDialog.SelectedPath);
                SetDirty();
            }
        }

        #region IDatabaseInfo

        /// <summary>
        /// Reports false and ignores assignments. LoadOptions reads encryption from the embedded
        /// control instead when copying from this class.
        /// </summary>
        public bool Encrypt
        {
            get
            {
                return false;
            }
            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// Reports a fixed value and ignores assignments.
        /// </summary>
        public int ExecutionTimeout
        {
            get
            {
                return 10000;
            }
            set
            {
                // nothing here
            }
        }
        #endregion

        /// <summary>
        /// Attached by the designer but empty; dirty tracking goes through Ax_OptionsChanged.
        /// </summary>
        private void axConnectToDBCommon_OptionsChanged()
        {
        }

        #region ServerOptionsChanged event
        /// <summary>
        /// Forwards the inner control's server changes while the inherited doNotify is set.
        /// </summary>
        private void axConnectToDBCommon_ServerOptionsChanged(object sender, EventArgs e)
        {
            if (doNotify && ServerOptionsChanged != null)
                ServerOptionsChanged();
        }

        /// <summary>
        /// Raised only when the embedded control reports a server options change and doNotify is
        /// set.
        /// </summary>
        public event OptionsChangedEvent ServerOptionsChanged;
        #endregion
    }
}
