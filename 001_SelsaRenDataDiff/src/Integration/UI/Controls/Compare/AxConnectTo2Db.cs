/*
 * Pairs two connection editors on one page, axConnectToDB1 as the source and axConnectToDB2 as the
 * destination, with buttons that copy one side's settings to the other or swap them. The
 * constructor links the editors so that a server list change in either one refreshes the other,
 * and lets both take a database or a backup. LoadOptions and SaveOptions pass the project's two
 * database settings to the editors. Apply runs the checks and connections in TryToConnect and
 * stops at the first failure. Every copy or swap ends with SetDirty.
 */
using System;
using System.Windows.Forms;
using SelsaRen.Common.Db;
using SelsaRen.Common.Misc;
using SelsaRen.Common.UI.Controls;
using SelsaRen.Common.UI.Forms;
using SelsaRen.DataDiff.Engine;
using SelsaRen.DataDiff.Engine.Backup;
using SelsaRen.DataDiff.Engine.Metadata;
using SelsaRen.DataDiff.UI.Classes;

namespace SelsaRen.DataDiff.Integration.UI.Controls.Compare
{
    /// <summary>
    /// Connect to databases. Asks for source and target and tries to connect to them.
    /// </summary>
    internal class AxConnectTo2Db : AxUserControl
    {
        #region Component Designer generated code

        private Janus.Windows.EditControls.UIGroupBox gbxPage;
        /// <summary>
        /// Destination editor, returned by DestinationDataSource.
        /// </summary>
        private AxConnectToDB axConnectToDB2;
        /// <summary>
        /// Source editor; the Source group box holds it and SourceDataSource returns it.
        /// </summary>
        private AxConnectToDB axConnectToDB1;
        private System.Windows.Forms.Label lblVertBig;
        private Janus.Windows.EditControls.UIButton btnClone;
        private System.ComponentModel.Container components;
        private Janus.Windows.EditControls.UICheckBox chkShowSystemDatabase;
        private AxGroupBox gbxSource;
        private AxGroupBox gbxDestination;
        private Janus.Windows.EditControls.UIButton btnReverse;
        private Janus.Windows.EditControls.UIButton btnCloneBack;
        private System.Windows.Forms.TableLayoutPanel pnlButtons;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose call, not from a finalizer.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbxPage = new Janus.Windows.EditControls.UIGroupBox();
            this.pnlButtons = new System.Windows.Forms.TableLayoutPanel();
            this.chkShowSystemDatabase = new Janus.Windows.EditControls.UICheckBox();
            this.btnReverse = new Janus.Windows.EditControls.UIButton();
            this.btnCloneBack = new Janus.Windows.EditControls.UIButton();
            this.btnClone = new Janus.Windows.EditControls.UIButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.gbxSource = new AxGroupBox();
            this.axConnectToDB1 = new AxConnectToDB();
            this.lblVertBig = new System.Windows.Forms.Label();
            this.gbxDestination = new AxGroupBox();
            this.axConnectToDB2 = new AxConnectToDB();
            ((System.ComponentModel.ISupportInitialize)this.gbxPage).BeginInit();
            this.gbxPage.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.gbxSource).BeginInit();
            this.gbxSource.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.gbxDestination).BeginInit();
            this.gbxDestination.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxPage
            // 
            this.gbxPage.BackColor = System.Drawing.Color.White;
            this.gbxPage.Controls.Add(this.pnlButtons);
            this.gbxPage.Controls.Add(this.tableLayoutPanel1);
            this.gbxPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxPage.FrameStyle = Janus.Windows.EditControls.FrameStyle.None;
            this.gbxPage.Location = new System.Drawing.Point(0, 0);
            this.gbxPage.Name = "gbxPage";
            this.gbxPage.Size = new System.Drawing.Size(670, 300);
            this.gbxPage.TabIndex = 0;
            // 
            // pnlButtons
            // 
            this.pnlButtons.BackColor = System.Drawing.Color.Transparent;
            this.pnlButtons.ColumnCount = 7;
            this.pnlButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.pnlButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.pnlButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.pnlButtons.Controls.Add(this.chkShowSystemDatabase, 0, 0);
            this.pnlButtons.Controls.Add(this.btnReverse, 3, 0);
            this.pnlButtons.Controls.Add(this.btnCloneBack, 1, 0);
            this.pnlButtons.Controls.Add(this.btnClone, 5, 0);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlButtons.Location = new System.Drawing.Point(0, 260);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Padding = new System.Windows.Forms.Padding(16, 0, 16, 0);
            this.pnlButtons.RowCount = 4;
            this.pnlButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.pnlButtons.Size = new System.Drawing.Size(670, 40);
            this.pnlButtons.TabIndex = 6;
            // 
            // chkShowSystemDatabase
            // 
            this.chkShowSystemDatabase.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.chkShowSystemDatabase.AutoSize = true;
            this.chkShowSystemDatabase.BackColor = System.Drawing.Color.Transparent;
            this.chkShowSystemDatabase.ForeColor = System.Drawing.Color.Navy;
            this.chkShowSystemDatabase.Location = new System.Drawing.Point(19, 9);
            this.chkShowSystemDatabase.Name = "chkShowSystemDatabase";
            this.chkShowSystemDatabase.Size = new System.Drawing.Size(139, 17);
            this.chkShowSystemDatabase.TabIndex = 2;
            this.chkShowSystemDatabase.Text = "Show System Data&bases";
            this.chkShowSystemDatabase.Visible = false;
            // 
            // btnReverse
            // 
            this.btnReverse.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
            this.btnReverse.Location = new System.Drawing.Point(287, 3);
            this.btnReverse.Name = "btnReverse";
            this.btnReverse.Size = new System.Drawing.Size(96, 23);
            this.btnReverse.TabIndex = 4;
            this.btnReverse.Text = "<< Re&verse >>";
            this.btnReverse.Click += new System.EventHandler(this.btnReverse_Click);
            // 
            // btnCloneBack
            // 
            this.btnCloneBack.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnCloneBack.Location = new System.Drawing.Point(198, 3);
            this.btnCloneBack.Name = "btnCloneBack";
            this.btnCloneBack.Size = new System.Drawing.Size(75, 23);
            this.btnCloneBack.TabIndex = 3;
            this.btnCloneBack.Text = "&<< Clone";
            this.btnCloneBack.Click += new System.EventHandler(this.btnCloneTarget_Click);
            // 
            // btnClone
            // 
            this.btnClone.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnClone.Location = new System.Drawing.Point(397, 3);
            this.btnClone.Name = "btnClone";
            this.btnClone.Size = new System.Drawing.Size(75, 23);
            this.btnClone.TabIndex = 5;
            this.btnClone.Text = "Clone >&>";
            this.btnClone.Click += new System.EventHandler(this.btnClone_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 5;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.gbxSource, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblVertBig, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.gbxDestination, 4, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(670, 260);
            this.tableLayoutPanel1.TabIndex = 7;
            // 
            // gbxSource
            // 
            this.gbxSource.BackColor = System.Drawing.Color.Transparent;
            this.gbxSource.Controls.Add(this.axConnectToDB1);
            this.gbxSource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxSource.FrameStyle = Janus.Windows.EditControls.FrameStyle.Top;
            this.gbxSource.Location = new System.Drawing.Point(3, 5);
            this.gbxSource.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.gbxSource.Name = "gbxSource";
            this.gbxSource.Padding = new System.Windows.Forms.Padding(12, 8, 4, 0);
            this.gbxSource.Size = new System.Drawing.Size(309, 227);
            this.gbxSource.TabIndex = 0;
            this.gbxSource.Text = "Source";
            // 
            // axConnectToDB1
            // 
            this.axConnectToDB1.AuthenticationCaption = "&Authentication:";
            this.axConnectToDB1.AutoRefreshDatabases = false;
            this.axConnectToDB1.BackColor = System.Drawing.Color.Transparent;
            this.axConnectToDB1.BackupFiles = new string[0];
            this.axConnectToDB1.BackupInfo = null;
            this.axConnectToDB1.DatabaseCaption = "&Database:";
            this.axConnectToDB1.DatabaseName = "";
            this.axConnectToDB1.DataMode = true;
            this.axConnectToDB1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axConnectToDB1.HelpLinkAddSqlServer = "";
            this.axConnectToDB1.HelpLinkOptions = "";
            this.axConnectToDB1.HelpLinkSqlServerManager = "";
            this.axConnectToDB1.IsDatabaseSource = true;
            this.axConnectToDB1.IsServerOnly = false;
            this.axConnectToDB1.IsSnapshotInfoVisible = true;
            this.axConnectToDB1.IsSourceTypeVisible = false;
            this.axConnectToDB1.Location = new System.Drawing.Point(12, 24);
            this.axConnectToDB1.Login = "";
            this.axConnectToDB1.LoginCaption = "&User:";
            this.axConnectToDB1.Name = "axConnectToDB1";
            this.axConnectToDB1.PasswordCaption = "&Password:";
            this.axConnectToDB1.Pooling = true;
            this.axConnectToDB1.PromptChooseDatabase = "Choose database please.";
            this.axConnectToDB1.ServerCaption = "&Server:";
            this.axConnectToDB1.Size = new System.Drawing.Size(293, 200);
            this.axConnectToDB1.SourceCaption = "Data Source Type:";
            this.axConnectToDB1.SQLAuthCaption = "SQL Server Authentication";
            this.axConnectToDB1.StoreEncryptedPassword = false;
            this.axConnectToDB1.StorePasswordCaption = "Re&member password";
            this.axConnectToDB1.StorePasswordVisible = true;
            this.axConnectToDB1.TabIndex = 0;
            this.axConnectToDB1.TrustedConnection = true;
            this.axConnectToDB1.WinAuthCaption = "Windows Authentication";
            // 
            // lblVertBig
            // 
            this.lblVertBig.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
            this.lblVertBig.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblVertBig.Location = new System.Drawing.Point(333, 0);
            this.lblVertBig.Name = "lblVertBig";
            this.lblVertBig.Size = new System.Drawing.Size(3, 235);
            this.lblVertBig.TabIndex = 1;
            // 
            // gbxDestination
            // 
            this.gbxDestination.BackColor = System.Drawing.Color.Transparent;
            this.gbxDestination.Controls.Add(this.axConnectToDB2);
            this.gbxDestination.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxDestination.FrameStyle = Janus.Windows.EditControls.FrameStyle.Top;
            this.gbxDestination.Location = new System.Drawing.Point(358, 5);
            this.gbxDestination.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.gbxDestination.Name = "gbxDestination";
            this.gbxDestination.Padding = new System.Windows.Forms.Padding(12, 8, 4, 0);
            this.gbxDestination.Size = new System.Drawing.Size(309, 227);
            this.gbxDestination.TabIndex = 1;
            this.gbxDestination.Text = "Destination";
            // 
            // axConnectToDB2
            // 
            this.axConnectToDB2.AuthenticationCaption = "&Authentication:";
            this.axConnectToDB2.AutoRefreshDatabases = false;
            this.axConnectToDB2.BackColor = System.Drawing.Color.Transparent;
            this.axConnectToDB2.BackupFiles = new string[0];
            this.axConnectToDB2.BackupInfo = null;
            this.axConnectToDB2.DatabaseCaption = "&Database:";
            this.axConnectToDB2.DatabaseName = "";
            this.axConnectToDB2.DataMode = true;
            this.axConnectToDB2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axConnectToDB2.HelpLinkAddSqlServer = "";
            this.axConnectToDB2.HelpLinkOptions = "";
            this.axConnectToDB2.HelpLinkSqlServerManager = "";
            this.axConnectToDB2.IsDatabaseSource = true;
            this.axConnectToDB2.IsServerOnly = false;
            this.axConnectToDB2.IsSnapshotInfoVisible = true;
            this.axConnectToDB2.IsSourceTypeVisible = false;
            this.axConnectToDB2.Location = new System.Drawing.Point(12, 24);
            this.axConnectToDB2.Login = "";
            this.axConnectToDB2.LoginCaption = "&User:";
            this.axConnectToDB2.Name = "axConnectToDB2";
            this.axConnectToDB2.PasswordCaption = "&Password:";
            this.axConnectToDB2.Pooling = true;
            this.axConnectToDB2.PromptChooseDatabase = "Choose database please.";
            this.axConnectToDB2.ServerCaption = "&Server:";
            this.axConnectToDB2.Size = new System.Drawing.Size(293, 200);
            this.axConnectToDB2.SourceCaption = "Data Source Type:";
            this.axConnectToDB2.SQLAuthCaption = "SQL Server Authentication";
            this.axConnectToDB2.StoreEncryptedPassword = false;
            this.axConnectToDB2.StorePasswordCaption = "Re&member password";
            this.axConnectToDB2.StorePasswordVisible = true;
            this.axConnectToDB2.TabIndex = 1;
            this.axConnectToDB2.TrustedConnection = true;
            this.axConnectToDB2.WinAuthCaption = "Windows Authentication";
            // 
            // AxConnectTo2Db
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.Controls.Add(this.gbxPage);
            this.Name = "AxConnectTo2Db";
            this.Size = new System.Drawing.Size(670, 300);
            ((System.ComponentModel.ISupportInitialize)this.gbxPage).EndInit();
            this.gbxPage.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.gbxSource).EndInit();
            this.gbxSource.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.gbxDestination).EndInit();
            this.gbxDestination.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="AxConnectTo2Db"/> class.
        /// </summary>
        public AxConnectTo2Db()
        {

            // The designer controls must exist before the event hookups and property calls that
            // follow.
            this.InitializeComponent();

            //plug in server refresh events
            this.axConnectToDB1.ServerListChanged += this.OnChangeServer;
            // Both editors share one handler, which tells them apart by sender.
            this.axConnectToDB2.ServerListChanged += this.OnChangeServer;

            // If creating either collection throws, the error is ignored, and an editor left
            // without one keeps the null BackupInfo set in InitializeComponent; when only the
            // second fails, only the source offers backup history.
            try
            {
                //offer backup history
                this.axConnectToDB1.BackupInfo = new DiffBackupFileCollection();
                this.axConnectToDB2.BackupInfo = new DiffBackupFileCollection();
            }
            catch (Exception)
            {
            }

            // The flags are combined, so each editor can take either a live database or a backup
            // as its data source.
            this.axConnectToDB1.SetAvailableDataSources(DataSourceType.Database | DataSourceType.Backup);

            this.axConnectToDB2.SetAvailableDataSources(DataSourceType.Database | DataSourceType.Backup);
        }

        #region Properties

        /// <summary>
        /// Gets the source data source.
        /// </summary>
        /// <value>The source data source.</value>
        public AxConnectToDB SourceDataSource
        {
            get
            {
                return this.axConnectToDB1;
            }
        }

        /// <summary>
        /// Gets the destination data source.
        /// </summary>
        /// <value>The destination data source.</value>
        public AxConnectToDB DestinationDataSource
        {
            get
            {
                return this.axConnectToDB2;
            }
        }

        #endregion

        #region ICoreProjectCtrl Members

        /// <summary>
        /// Gets the initial directory for the file dialogs.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        internal string InitialDirectory
        {
            get
            {
                // The getter reads only the source; the setter writes both, so the editors agree
                // whenever the value is set through here.
                return this.axConnectToDB1.InitialDirectory;
            }

            set
            {
                this.axConnectToDB1.InitialDirectory = value;
                this.axConnectToDB2.InitialDirectory = value;
            }
        }
        /// <summary>
        /// Loads both editors from the project; in design mode nothing is loaded.
        /// </summary>
        public void LoadOptions(SelsaRen.DataDiff.Engine.ICoreProject proj, bool restoreLastDbs)
        {
            if (this.DesignMode)
            {
                return;
            }

            try
            {
                // doNotify is cleared only while LoadSubOptions runs; the finally block sets it
                // back even when loading throws.
                this.doNotify = false;
                this.LoadSubOptions(proj, restoreLastDbs);
            }
            finally
            {
                this.doNotify = true;
            }
        }

        /// <summary>
        /// Loads the Data Comparison Pack specific project options and settings (called from the LoadOptions of Data Compare C#).
        /// </summary>
        /// <param name="proj">The data object containing the project settings.</param>
        /// <param name="restoreLastDbs">if set to <c>true</c> the last used databases are restored.</param>
        public void LoadSubOptions(SelsaRen.DataDiff.Engine.ICoreProject proj, bool restoreLastDbs)
        {
            // Database1 goes to the source editor and Database2 to the destination; both get the
            // same restoreLastDbs value.
            this.axConnectToDB1.LoadOptions(proj.Database1.DatabaseInfo, restoreLastDbs, true);
            this.axConnectToDB2.LoadOptions(proj.Database2.DatabaseInfo, restoreLastDbs, true);
        }

        /// <summary>
        /// Saves the options.
        /// </summary>
        public void SaveOptions()
        {
            // Like LoadOptions, this is skipped in the designer; otherwise each editor saves its
            // own settings, source first.
            if (this.DesignMode)
            {
                return;
            }

            this.axConnectToDB1.SaveOptions();
            this.axConnectToDB2.SaveOptions();
        }

        /// <summary>
        /// Validates the controls data.
        /// </summary>
        /// <returns> True if the data
        /// is correct and the wizard can continue. False otherwise. </returns>
        public bool Apply(SelsaRen.DataDiff.Engine.ICoreProject proj)
        {
            // True only when every step of TryToConnect passes.
            return this.TryToConnect(proj);
        }

        /// <summary>
        /// Checks the correctness.
        /// </summary>
        /// <returns></returns>
        public bool CheckCorrectness()
        {
            // Each editor validates its input, with false passed to CheckCorrectness; the
            // destination is checked only if the source passes.
            if (!this.axConnectToDB1.CheckCorrectness(false))
            {
                return false;
            }

            if (!this.axConnectToDB2.CheckCorrectness(false))
            {
                return false;
            }

            return true;
        }

        #endregion

        #region AxUserControl Members

        /// <summary>
        /// Applies the current language settings to all localizable controls.
        /// </summary>
        protected override void ApplyUILanguage()
        {
            base.ApplyUILanguage();
        }

        /// <summary>
        /// Raises the <see cref="E:HelpRequested"/> event.
        /// </summary>
        /// <param name="hevent">The <see cref="T:System.Windows.Forms.HelpEventArgs"/> instance containing the event data.</param>
        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            // A topic exists only while a connection editor is the active control.
            string topic = this.GetHelpTopic();
            if (!string.IsNullOrEmpty(topic))
            {
                SelsaRen.Common.Misc.ProductHelp.ShowTopic(topic);
                hevent.Handled = true; // prevent any farther effort to find help
            }

            // The base handler still runs after the topic is shown, with Handled already true.
            base.OnHelpRequested(hevent);
        }

        #endregion

        #region Members

        /// <summary>
        /// Clones the additional settings.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        private static void CloneAdditionalSettings(IDatabaseInfo source, IDatabaseInfo destination)
        {
            // Copies the execution timeout, the timeout and the encryption flag; the reverse
            // handler also uses this to move those values through a DataDiffSession.
            destination.ExecutionTimeout = source.ExecutionTimeout;
            destination.Timeout = source.Timeout;
            destination.Encrypt = source.Encrypt;
        }

        /// <summary>
        /// Checks the DBO rights.
        /// </summary>
        /// <param name="proj">The proj.</param>
        /// <returns></returns>
        private static bool CheckDboRights(SelsaRen.DataDiff.Engine.ICoreProject proj)
        {
            string usersWithoutDbo = SelsaRen.DataDiff.UI.Classes.Commons.CheckDboRights(proj);
            // A non-empty result is shown as a yes/no question, and any answer but Yes stops the
            // connection step; a null or empty result passes.
            if (!string.IsNullOrEmpty(usersWithoutDbo))
            {
                if (DialogResult.Yes != Messages.ShowQuestion(usersWithoutDbo, string.Empty, MessageBoxButtons.YesNo))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Gets the help topic.
        /// </summary>
        /// <returns></returns>
        private string GetHelpTopic()
        {
            // Only an active AxConnectToDB yields a topic, and both editors share the same one;
            // any other active control gives null, which OnHelpRequested skips.
            AxConnectToDB activeConnection = this.ActiveControl as AxConnectToDB;
            if (activeConnection != null)
            {
                //for sure local/network
                return @"Setting_Up_Data_Sources.htm";
            }

            return null;
        }

        /// <summary>
        /// Tries to connect.
        /// </summary>
        /// <param name="proj">The proj.</param>
        /// <returns></returns>
        private bool TryToConnect(SelsaRen.DataDiff.Engine.ICoreProject proj)
        {
            // The steps run in order: input checks on both editors, CheckConnect on each,
            // connecting Database1 and Database2 through the editors' settings, then the dbo
            // rights question. The first false ends the method, and the later steps do not run.
            if (!this.CheckCorrectness())
            {
                return false;
            }

            // The || short-circuits, so the destination's connection is not tested when the
            // source's test fails.
            if (!this.axConnectToDB1.CheckConnect() || !this.axConnectToDB2.CheckConnect())
            {
                return false;
            }

            // The source editor is paired with proj.Database1 and the destination with
            // proj.Database2, matching LoadSubOptions.
            if (!SelsaRen.DataDiff.UI.Classes.Commons.TryConnectToDatabase(proj.Database1, this.axConnectToDB1))
            {
                return false;
            }

            if (!SelsaRen.DataDiff.UI.Classes.Commons.TryConnectToDatabase(proj.Database2, this.axConnectToDB2))
            {
                return false;
            }

            // The dbo right isn't critical compare option
            if (!CheckDboRights(proj))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Axes the options changed.
        /// </summary>
        private void AxOptionsChanged()
        {
            this.SetDirty();
        }

        /// <summary>
        /// Handles the Click event of the btnClone control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="T:System.EventArgs"/> instance containing the event data.</param>
        private void btnClone_Click(object sender, EventArgs e)
        {
            // Clone >> overwrites the destination with the source; the timeouts and encryption
            // flag are then copied separately.
            this.axConnectToDB2.Clone(this.axConnectToDB1, true);
            CloneAdditionalSettings(this.axConnectToDB1, this.axConnectToDB2);

            this.SetDirty();
        }

        /// <summary>
        /// Handles the Click event of the btnReverse control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="T:System.EventArgs"/> instance containing the event data.</param>
        private void btnReverse_Click(object sender, EventArgs e)
        {
            // A swap needs a temporary holder. swapSession keeps the source's values before the
            // source is overwritten with the destination's.
            DataDiffSession swapSession = new DataDiffSession();

            // These three lines rotate the extra settings through swapSession: source to
            // swapSession, destination to source, swapSession to destination.
            CloneAdditionalSettings(this.axConnectToDB1, swapSession);
            CloneAdditionalSettings(this.axConnectToDB2, this.axConnectToDB1);
            CloneAdditionalSettings(swapSession, this.axConnectToDB2);

            // The source is saved either as a backup or as database settings, according to its
            // current type, so swapSession keeps whichever kind it held.
            if (this.axConnectToDB1.SourceType == DataSourceType.Backup)
            {
                swapSession.Clone((IBackupDatasource)this.axConnectToDB1);
            }
            else
            {
                swapSession.Clone((IDatabaseInfo)this.axConnectToDB1);
            }

            // This step must come after the source has been saved into swapSession; doing it
            // earlier would lose the source's original values.
            this.axConnectToDB1.Clone(this.axConnectToDB2, true);

            // A saved backup is given back by switching the destination to Backup and assigning a
            // clone of the saved BackupInfo; saved database settings are cloned in whole. For
            // example, if the source is a backup and the destination a server, afterwards the
            // source holds the server settings and the destination holds the backup.
            if (swapSession.SourceType == DataSourceType.Backup)
            {
                this.axConnectToDB2.SourceType = DataSourceType.Backup;
                this.axConnectToDB2.BackupInfo = swapSession.BackupInfo.Clone();
            }
            else
            {
                this.axConnectToDB2.Clone(swapSession);
            }

            this.SetDirty();
        }

        /// <summary>
        /// Handles the Click event of the btnClone control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="T:System.EventArgs"/> instance containing the event data.</param>
        private void btnCloneTarget_Click(object sender, EventArgs e)
        {
            // << Clone works like btnClone_Click in the other direction: the source takes the
            // destination's settings, then its timeouts and encryption flag.
            this.axConnectToDB1.Clone(this.axConnectToDB2, true);
            CloneAdditionalSettings(this.axConnectToDB2, this.axConnectToDB1);

            this.SetDirty();
        }

        /// <summary>
        /// Called when server list and cache get changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnChangeServer(object sender, EventArgs e)
        {
            // Now save all server names to the other control
            if (ReferenceEquals(sender, this.axConnectToDB2))
            {
                // A change from the destination refreshes the source, and any other sender
                // refreshes the destination, so each editor's list follows the other's.
                this.axConnectToDB1.RefreshServerList(true);
            }
            else
            {
                this.axConnectToDB2.RefreshServerList(true);
            }
        }

        #endregion
    }
}
