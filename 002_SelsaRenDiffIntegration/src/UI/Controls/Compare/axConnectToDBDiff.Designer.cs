namespace SelsaRen.Diff.Integration.UI.Controls.Compare
{
    partial class AxConnectToDBDiff
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Janus.Windows.GridEX.GridEXLayout gexSCInfo_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AxConnectToDBDiff));
            this.gbxPage = new Janus.Windows.EditControls.UIGroupBox();
            this.gbxSc = new Janus.Windows.EditControls.UIGroupBox();
            this.gbxDatabaseProperties = new Janus.Windows.EditControls.UIGroupBox();
            this.lblCollation = new System.Windows.Forms.Label();
            this.cmbCollations = new Janus.Windows.EditControls.UIComboBox();
            this.cmbServerVersion = new Janus.Windows.EditControls.UIComboBox();
            this.lblServerVersion = new System.Windows.Forms.Label();
            this.gbxSCSettings = new Janus.Windows.EditControls.UIGroupBox();
            this.gexSCInfo = new Janus.Windows.GridEX.GridEX();
            this.btnEditSCInfo = new Janus.Windows.EditControls.UIButton();
            this.gbxFolderPath = new Janus.Windows.EditControls.UIGroupBox();
            this.btnConfigureMappings = new Janus.Windows.EditControls.UIButton();
            this.lblScriptsFolder = new System.Windows.Forms.Label();
            this.edtFolder = new Janus.Windows.GridEX.EditControls.EditBox();
            this.btnFolder = new Janus.Windows.EditControls.UIButton();
            this.axConnectToDBCommon = new SelsaRen.Common.UI.Controls.AxConnectToDB();
            this.gbxSourceType = new Janus.Windows.EditControls.UIGroupBox();
            this.lblSource = new System.Windows.Forms.Label();
            this.cmbSourceType = new Janus.Windows.EditControls.UIComboBox();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.gbxPage)).BeginInit();
            this.gbxPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbxSc)).BeginInit();
            this.gbxSc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbxDatabaseProperties)).BeginInit();
            this.gbxDatabaseProperties.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbxSCSettings)).BeginInit();
            this.gbxSCSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gexSCInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbxFolderPath)).BeginInit();
            this.gbxFolderPath.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbxSourceType)).BeginInit();
            this.gbxSourceType.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxPage
            // 
            this.gbxPage.BackColor = System.Drawing.Color.Transparent;
            this.gbxPage.Controls.Add(this.gbxSc);
            this.gbxPage.Controls.Add(this.axConnectToDBCommon);
            this.gbxPage.Controls.Add(this.gbxSourceType);
            this.gbxPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxPage.FrameStyle = Janus.Windows.EditControls.FrameStyle.None;
            this.gbxPage.Location = new System.Drawing.Point(0, 0);
            this.gbxPage.Name = "gbxPage";
            this.gbxPage.Size = new System.Drawing.Size(336, 826);
            this.gbxPage.TabIndex = 20;
            // 
            // gbxSc
            // 
            this.gbxSc.Controls.Add(this.gbxDatabaseProperties);
            this.gbxSc.Controls.Add(this.gbxSCSettings);
            this.gbxSc.Controls.Add(this.gbxFolderPath);
            this.gbxSc.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbxSc.FrameStyle = Janus.Windows.EditControls.FrameStyle.None;
            this.gbxSc.Location = new System.Drawing.Point(0, 306);
            this.gbxSc.Name = "gbxSc";
            this.gbxSc.Padding = new System.Windows.Forms.Padding(0, 8, 3, 0);
            this.gbxSc.Size = new System.Drawing.Size(336, 318);
            this.gbxSc.TabIndex = 9;
            // 
            // gbxDatabaseProperties
            // 
            this.gbxDatabaseProperties.Controls.Add(this.lblCollation);
            this.gbxDatabaseProperties.Controls.Add(this.cmbCollations);
            this.gbxDatabaseProperties.Controls.Add(this.cmbServerVersion);
            this.gbxDatabaseProperties.Controls.Add(this.lblServerVersion);
            this.gbxDatabaseProperties.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbxDatabaseProperties.FrameStyle = Janus.Windows.EditControls.FrameStyle.None;
            this.gbxDatabaseProperties.Location = new System.Drawing.Point(0, 216);
            this.gbxDatabaseProperties.Name = "gbxDatabaseProperties";
            this.gbxDatabaseProperties.Size = new System.Drawing.Size(333, 64);
            this.gbxDatabaseProperties.TabIndex = 11;
            // 
            // lblCollation
            // 
            this.lblCollation.Location = new System.Drawing.Point(8, 8);
            this.lblCollation.Name = "lblCollation";
            this.lblCollation.Size = new System.Drawing.Size(100, 20);
            this.lblCollation.TabIndex = 4;
            this.lblCollation.Text = "Default Collation:";
            this.lblCollation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbCollations
            // 
            this.cmbCollations.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbCollations.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
            this.cmbCollations.Location = new System.Drawing.Point(120, 8);
            this.cmbCollations.Name = "cmbCollations";
            this.cmbCollations.Size = new System.Drawing.Size(210, 20);
            this.cmbCollations.TabIndex = 5;
            // 
            // cmbServerVersion
            // 
            this.cmbServerVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbServerVersion.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
            this.cmbServerVersion.Location = new System.Drawing.Point(120, 36);
            this.cmbServerVersion.Name = "cmbServerVersion";
            this.cmbServerVersion.Size = new System.Drawing.Size(210, 20);
            this.cmbServerVersion.TabIndex = 7;
            // 
            // lblServerVersion
            // 
            this.lblServerVersion.Location = new System.Drawing.Point(8, 36);
            this.lblServerVersion.Name = "lblServerVersion";
            this.lblServerVersion.Size = new System.Drawing.Size(112, 20);
            this.lblServerVersion.TabIndex = 6;
            this.lblServerVersion.Text = "SQL Server Version:";
            this.lblServerVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gbxSCSettings
            // 
            this.gbxSCSettings.BackColor = System.Drawing.Color.Transparent;
            this.gbxSCSettings.Controls.Add(this.gexSCInfo);
            this.gbxSCSettings.Controls.Add(this.btnEditSCInfo);
            this.gbxSCSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbxSCSettings.FormatStyle.ForeColor = System.Drawing.Color.Navy;
            this.gbxSCSettings.FrameStyle = Janus.Windows.EditControls.FrameStyle.Top;
            this.gbxSCSettings.Location = new System.Drawing.Point(0, 80);
            this.gbxSCSettings.Name = "gbxSCSettings";
            this.gbxSCSettings.Size = new System.Drawing.Size(333, 136);
            this.gbxSCSettings.TabIndex = 12;
            this.gbxSCSettings.Text = "Source Control Settings";
            // 
            // gexSCInfo
            // 
            this.gexSCInfo.AllowCardSizing = false;
            this.gexSCInfo.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
            this.gexSCInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gexSCInfo.CardBorders = false;
            this.gexSCInfo.CardHeaders = false;
            this.gexSCInfo.CardSpacing = 0;
            this.gexSCInfo.CardWidth = 302;
            this.gexSCInfo.CellToolTip = Janus.Windows.GridEX.CellToolTip.Disabled;
            this.gexSCInfo.CenterSingleCard = false;
            this.gexSCInfo.ColumnAutoResize = true;
            gexSCInfo_DesignTimeLayout.LayoutString = resources.GetString("gexSCInfo_DesignTimeLayout.LayoutString");
            this.gexSCInfo.DesignTimeLayout = gexSCInfo_DesignTimeLayout;
            this.gexSCInfo.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.gexSCInfo.GroupByBoxVisible = false;
            this.gexSCInfo.Location = new System.Drawing.Point(24, 16);
            this.gexSCInfo.Name = "gexSCInfo";
            this.gexSCInfo.ShowEmptyFields = false;
            this.gexSCInfo.Size = new System.Drawing.Size(306, 80);
            this.gexSCInfo.TabIndex = 7;
            this.gexSCInfo.TabKeyBehavior = Janus.Windows.GridEX.TabKeyBehavior.NextControl;
            this.gexSCInfo.TabStop = false;
            this.gexSCInfo.View = Janus.Windows.GridEX.View.CardView;
            // 
            // btnEditSCInfo
            // 
            this.btnEditSCInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEditSCInfo.HighlightActiveButton = false;
            this.btnEditSCInfo.Location = new System.Drawing.Point(255, 102);
            this.btnEditSCInfo.Name = "btnEditSCInfo";
            this.btnEditSCInfo.Size = new System.Drawing.Size(75, 23);
            this.btnEditSCInfo.TabIndex = 8;
            this.btnEditSCInfo.Text = "&Edit...";
            this.btnEditSCInfo.VisualStyle = Janus.Windows.UI.VisualStyle.Standard;
            this.btnEditSCInfo.Click += new System.EventHandler(this.btnEditSCInfo_Click);
            // 
            // gbxFolderPath
            // 
            this.gbxFolderPath.Controls.Add(this.btnConfigureMappings);
            this.gbxFolderPath.Controls.Add(this.lblScriptsFolder);
            this.gbxFolderPath.Controls.Add(this.edtFolder);
            this.gbxFolderPath.Controls.Add(this.btnFolder);
            this.gbxFolderPath.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbxFolderPath.FrameStyle = Janus.Windows.EditControls.FrameStyle.None;
            this.gbxFolderPath.Location = new System.Drawing.Point(0, 8);
            this.gbxFolderPath.Name = "gbxFolderPath";
            this.gbxFolderPath.Size = new System.Drawing.Size(333, 72);
            this.gbxFolderPath.TabIndex = 10;
            // 
            // btnConfigureMappings
            // 
            this.btnConfigureMappings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConfigureMappings.HighlightActiveButton = false;
            this.btnConfigureMappings.Location = new System.Drawing.Point(187, 33);
            this.btnConfigureMappings.Name = "btnConfigureMappings";
            this.btnConfigureMappings.Size = new System.Drawing.Size(143, 23);
            this.btnConfigureMappings.TabIndex = 9;
            this.btnConfigureMappings.Text = "&Configure Mappings…";
            this.btnConfigureMappings.VisualStyle = Janus.Windows.UI.VisualStyle.Standard;
            this.btnConfigureMappings.Click += new System.EventHandler(this.btnConfigureMappings_Click);
            // 
            // lblScriptsFolder
            // 
            this.lblScriptsFolder.Location = new System.Drawing.Point(8, 8);
            this.lblScriptsFolder.Name = "lblScriptsFolder";
            this.lblScriptsFolder.Size = new System.Drawing.Size(92, 20);
            this.lblScriptsFolder.TabIndex = 3;
            this.lblScriptsFolder.Text = "Scripts Folder:";
            this.lblScriptsFolder.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // edtFolder
            // 
            this.edtFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.edtFolder.Location = new System.Drawing.Point(108, 8);
            this.edtFolder.Margin = new System.Windows.Forms.Padding(0);
            this.edtFolder.Name = "edtFolder";
            this.edtFolder.Size = new System.Drawing.Size(208, 20);
            this.edtFolder.TabIndex = 2;
            this.edtFolder.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.edtFolder.SizeChanged += new System.EventHandler(this.edtFolder_SizeChanged);
            this.edtFolder.TextChanged += new System.EventHandler(this.edtFolder_TextChanged);
            this.edtFolder.Leave += new System.EventHandler(this.edtFolder_Leave);
            // 
            // btnFolder
            // 
            this.btnFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFolder.ButtonStyle = Janus.Windows.EditControls.ButtonStyle.PushButton;
            this.btnFolder.Location = new System.Drawing.Point(316, 8);
            this.btnFolder.Margin = new System.Windows.Forms.Padding(0);
            this.btnFolder.Name = "btnFolder";
            this.btnFolder.Size = new System.Drawing.Size(14, 20);
            this.btnFolder.TabIndex = 3;
            this.btnFolder.Text = "...";
            this.btnFolder.TextVerticalAlignment = Janus.Windows.EditControls.TextAlignment.Far;
            this.btnFolder.Click += new System.EventHandler(this.btnFolder_Click);
            // 
            // axConnectToDBCommon
            // 
            this.axConnectToDBCommon.AuthenticationCaption = "&Authentication:";
            this.axConnectToDBCommon.AutoRefreshDatabases = false;
            this.axConnectToDBCommon.BackColor = System.Drawing.Color.Transparent;
            this.axConnectToDBCommon.BackupFiles = new string[0];
            this.axConnectToDBCommon.BackupInfo = null;
            this.axConnectToDBCommon.DatabaseCaption = "&Database:";
            this.axConnectToDBCommon.DatabaseName = "";
            this.axConnectToDBCommon.DataMode = false;
            this.axConnectToDBCommon.Dock = System.Windows.Forms.DockStyle.Top;
            this.axConnectToDBCommon.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.axConnectToDBCommon.HelpLinkAddSqlServer = "";
            this.axConnectToDBCommon.HelpLinkOptions = "";
            this.axConnectToDBCommon.HelpLinkSqlServerManager = "";
            this.axConnectToDBCommon.IsDatabaseSource = true;
            this.axConnectToDBCommon.IsServerOnly = false;
            this.axConnectToDBCommon.IsSnapshotInfoVisible = true;
            this.axConnectToDBCommon.IsSourceTypeVisible = false;
            this.axConnectToDBCommon.Location = new System.Drawing.Point(0, 32);
            this.axConnectToDBCommon.Login = "";
            this.axConnectToDBCommon.LoginCaption = "&User:";
            this.axConnectToDBCommon.Name = "axConnectToDBCommon";
            this.axConnectToDBCommon.PasswordCaption = "&Password:";
            this.axConnectToDBCommon.Pooling = true;
            this.axConnectToDBCommon.PromptChooseDatabase = "Please choose database";
            this.axConnectToDBCommon.ServerCaption = "&Server:";
            this.axConnectToDBCommon.Size = new System.Drawing.Size(336, 274);
            this.axConnectToDBCommon.SourceCaption = "Data Source Type:";
            this.axConnectToDBCommon.SQLAuthCaption = "SQL Server Authentication";
            this.axConnectToDBCommon.StoreEncryptedPassword = false;
            this.axConnectToDBCommon.StorePasswordCaption = "Store &Encrypted Password";
            this.axConnectToDBCommon.StorePasswordVisible = true;
            this.axConnectToDBCommon.TabIndex = 7;
            this.axConnectToDBCommon.TrustedConnection = true;
            this.axConnectToDBCommon.WinAuthCaption = "Windows Authentication";
            this.axConnectToDBCommon.OptionsChanged += new SelsaRen.Common.UI.Controls.OptionsChangedEvent(this.axConnectToDBCommon_OptionsChanged);
            this.axConnectToDBCommon.ServerOptionsChanged += new System.EventHandler(this.axConnectToDBCommon_ServerOptionsChanged);
            // 
            // gbxSourceType
            // 
            this.gbxSourceType.BackColor = System.Drawing.Color.Transparent;
            this.gbxSourceType.Controls.Add(this.lblSource);
            this.gbxSourceType.Controls.Add(this.cmbSourceType);
            this.gbxSourceType.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbxSourceType.FrameStyle = Janus.Windows.EditControls.FrameStyle.None;
            this.gbxSourceType.Location = new System.Drawing.Point(0, 0);
            this.gbxSourceType.Name = "gbxSourceType";
            this.gbxSourceType.Size = new System.Drawing.Size(336, 32);
            this.gbxSourceType.TabIndex = 0;
            // 
            // lblSource
            // 
            this.lblSource.Location = new System.Drawing.Point(4, 8);
            this.lblSource.Name = "lblSource";
            this.lblSource.Size = new System.Drawing.Size(104, 22);
            this.lblSource.TabIndex = 0;
            this.lblSource.Text = "Data Source Type:";
            this.lblSource.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbSourceType
            // 
            this.cmbSourceType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbSourceType.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
            this.cmbSourceType.ItemsFormatStyle.Alpha = 50;
            this.cmbSourceType.Location = new System.Drawing.Point(108, 8);
            this.cmbSourceType.MaxDropDownItems = 10;
            this.cmbSourceType.Name = "cmbSourceType";
            this.cmbSourceType.Size = new System.Drawing.Size(225, 20);
            this.cmbSourceType.Sorted = true;
            this.cmbSourceType.TabIndex = 1;
            this.cmbSourceType.SelectedIndexChanged += new System.EventHandler(this.cmbSourceType_SelectedIndexChanged);
            // 
            // AxConnectToDBDiff
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.gbxPage);
            this.Name = "AxConnectToDBDiff";
            this.Size = new System.Drawing.Size(336, 826);
            ((System.ComponentModel.ISupportInitialize)(this.gbxPage)).EndInit();
            this.gbxPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbxSc)).EndInit();
            this.gbxSc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbxDatabaseProperties)).EndInit();
            this.gbxDatabaseProperties.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbxSCSettings)).EndInit();
            this.gbxSCSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gexSCInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbxFolderPath)).EndInit();
            this.gbxFolderPath.ResumeLayout(false);
            this.gbxFolderPath.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbxSourceType)).EndInit();
            this.gbxSourceType.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Janus.Windows.EditControls.UIGroupBox gbxPage;
        private Janus.Windows.EditControls.UIGroupBox gbxSourceType;
        private System.Windows.Forms.Label lblSource;
        private Janus.Windows.EditControls.UIComboBox cmbSourceType;
        private System.Windows.Forms.Label lblScriptsFolder;
        private Janus.Windows.EditControls.UIButton btnFolder;
        private Janus.Windows.GridEX.EditControls.EditBox edtFolder;
        private SelsaRen.Common.UI.Controls.AxConnectToDB axConnectToDBCommon;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private Janus.Windows.EditControls.UIGroupBox gbxSc;
        private Janus.Windows.EditControls.UIGroupBox gbxSCSettings;
        private Janus.Windows.GridEX.GridEX gexSCInfo;
        private Janus.Windows.EditControls.UIButton btnEditSCInfo;
        private Janus.Windows.EditControls.UIComboBox cmbServerVersion;
        private System.Windows.Forms.Label lblServerVersion;
        private Janus.Windows.EditControls.UIComboBox cmbCollations;
        private System.Windows.Forms.Label lblCollation;
        private Janus.Windows.EditControls.UIGroupBox gbxDatabaseProperties;
        private Janus.Windows.EditControls.UIGroupBox gbxFolderPath;
        private Janus.Windows.EditControls.UIButton btnConfigureMappings;
    }
}
