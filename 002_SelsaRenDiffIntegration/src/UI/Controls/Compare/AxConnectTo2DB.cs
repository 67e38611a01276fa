/*
 * A user control that edits two database connections side by side, a source and a destination, and
 * keeps them consistent. LoadOptions fills both editors from the project's Database1 and Database2
 * entries, and SaveOptions writes them back in the same pairing. Apply validates both sides and
 * then test-connects the source before the destination. Buttons copy settings one way or swap
 * them, and every user edit marks the control dirty. Server list changes on one side refresh the
 * other side, and server option changes are re-raised as ServerOptionsChanged except while options
 * are loading.
 */
namespace SelsaRen.Diff.Integration.UI.Controls.Compare
{
	using System;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.Drawing;
	using SelsaRen.Common.Db;
	using SelsaRen.Common.UI.Controls;
	using SelsaRen.Common.Misc;
	using SelsaRen.Common.UI;
	using SelsaRen.Diff.UI;
	using SelsaRen.Diff.Engine.Db;
	using SelsaRen.Common.UI.Forms;
	using Janus.Windows.EditControls;

	/// <summary>
	/// User control that represents connection settings controls.
	/// </summary>
	internal class AxConnectTo2DB : 
		AxUserControl, 
		ISupportHelp
	{
		private Janus.Windows.EditControls.UIGroupBox gbxPage;
		private SelsaRen.Diff.Integration.UI.Controls.Compare.AxConnectToDBDiff axConnectToDB2;
		/// <summary>
		/// Source-side editor, exposed as SourceDataSource. The constructor marks it as the source,
		/// and the clone, clone-back and reverse handlers copy settings into and out of it.
		/// </summary>
		private SelsaRen.Diff.Integration.UI.Controls.Compare.AxConnectToDBDiff axConnectToDB1;
		private System.Windows.Forms.Label lblVertBig;
		private Janus.Windows.EditControls.UIButton btnClone;
		private System.ComponentModel.Container components = null;
		private Janus.Windows.EditControls.UICheckBox chkShowSystemDatabase;
		/// <summary>
		/// Starts true, matching the designer value on both editors. The ShowSystemDatabase setter
		/// pushes every change to the checkbox and to both editors.
		/// </summary>
		private bool showSystemDatabase = true;
        private SelsaRen.Common.UI.Controls.AxGroupBox gbxSource;
        private SelsaRen.Common.UI.Controls.AxGroupBox gbxDestination;
        private UIButton btnReverse;
        private UIButton btnCloneBack;
        /// <summary>
        /// Lets CheckCorrectness marshal a call to itself onto the UI thread through Invoke.
        /// </summary>
        private delegate bool CheckCorrectnessDelegate();
        private TableLayoutPanel pnlButtons;
        private TableLayoutPanel tableLayoutPanel1;

        /// <summary>
        /// Class constrictor.
        /// </summary>
        public AxConnectTo2DB()
        {
            // Must run first, because the editor fields stay null until InitializeComponent
            // creates them and the lines below dereference them.
            this.InitializeComponent();

            //indicates source data source
            axConnectToDB1.IsSourceDataSource = true;

            //indicates destination data source
            axConnectToDB2.IsSourceDataSource = false;

            //register event
            this.axConnectToDB1.ServerListChanged += this.OnChangeServer;
            
            //register event
            this.axConnectToDB2.ServerListChanged += this.OnChangeServer;
            // Both editors feed one handler, so subscribers to ServerOptionsChanged are not told
            // which side changed.
            this.axConnectToDB1.ServerOptionsChanged += new OptionsChangedEvent(Ax_ServerOptionsChanged);
            this.axConnectToDB2.ServerOptionsChanged += new OptionsChangedEvent(Ax_ServerOptionsChanged);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose; the base call below
            // runs in both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region InitializeComponent

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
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
            this.gbxSource = new SelsaRen.Common.UI.Controls.AxGroupBox();
            this.axConnectToDB1 = new SelsaRen.Diff.Integration.UI.Controls.Compare.AxConnectToDBDiff();
            this.lblVertBig = new System.Windows.Forms.Label();
            this.gbxDestination = new SelsaRen.Common.UI.Controls.AxGroupBox();
            this.axConnectToDB2 = new SelsaRen.Diff.Integration.UI.Controls.Compare.AxConnectToDBDiff();
            ((System.ComponentModel.ISupportInitialize)(this.gbxPage)).BeginInit();
            this.gbxPage.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbxSource)).BeginInit();
            this.gbxSource.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbxDestination)).BeginInit();
            this.gbxDestination.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxPage
            // 
            this.gbxPage.BackColor = System.Drawing.Color.White;
            this.gbxPage.Controls.Add(this.pnlButtons);
            this.gbxPage.Controls.Add(this.tableLayoutPanel1);
            this.gbxPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxPage.FrameStyle = Janus.Windows.EditControls.FrameStyle.NoBorder;
            this.gbxPage.Location = new System.Drawing.Point(0, 0);
            this.gbxPage.Name = "gbxPage";
            this.gbxPage.Size = new System.Drawing.Size(670, 279);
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
            this.pnlButtons.Location = new System.Drawing.Point(0, 243);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Padding = new System.Windows.Forms.Padding(16, 0, 16, 0);
            this.pnlButtons.RowCount = 4;
            this.pnlButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.pnlButtons.Size = new System.Drawing.Size(670, 36);
            this.pnlButtons.TabIndex = 6;
            // 
            // chkShowSystemDatabase
            // 
            this.chkShowSystemDatabase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkShowSystemDatabase.AutoSize = true;
            this.chkShowSystemDatabase.BackColor = System.Drawing.Color.Transparent;
            this.chkShowSystemDatabase.ForeColor = System.Drawing.Color.Navy;
            this.chkShowSystemDatabase.Location = new System.Drawing.Point(19, 9);
            this.chkShowSystemDatabase.Name = "chkShowSystemDatabase";
            this.chkShowSystemDatabase.Size = new System.Drawing.Size(139, 17);
            this.chkShowSystemDatabase.TabIndex = 2;
            this.chkShowSystemDatabase.Text = "Show System Data&bases";
            this.chkShowSystemDatabase.Visible = false;
            this.chkShowSystemDatabase.CheckedChanged += new System.EventHandler(this.chkShowSystemDatabase_CheckedChanged);
            // 
            // btnReverse
            // 
            this.btnReverse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.btnReverse.Location = new System.Drawing.Point(287, 3);
            this.btnReverse.Name = "btnReverse";
            this.btnReverse.Size = new System.Drawing.Size(96, 23);
            this.btnReverse.TabIndex = 4;
            this.btnReverse.Text = "<< Re&verse >>";
            this.btnReverse.Click += new System.EventHandler(this.btnReverse_Click);
            // 
            // btnCloneBack
            // 
            this.btnCloneBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCloneBack.Location = new System.Drawing.Point(198, 3);
            this.btnCloneBack.Name = "btnCloneBack";
            this.btnCloneBack.Size = new System.Drawing.Size(75, 23);
            this.btnCloneBack.TabIndex = 3;
            this.btnCloneBack.Text = "&<< Clone";
            this.btnCloneBack.Click += new System.EventHandler(this.btnCloneBack_Click);
            // 
            // btnClone
            // 
            this.btnClone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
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
            this.tableLayoutPanel1.Size = new System.Drawing.Size(670, 313);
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
            this.axConnectToDB1.BackColor = System.Drawing.Color.Transparent;
            this.axConnectToDB1.DatabaseName = "";
            this.axConnectToDB1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axConnectToDB1.Encrypt = false;
            this.axConnectToDB1.ExecutionTimeout = 10000;
            this.axConnectToDB1.Location = new System.Drawing.Point(12, 24);
            this.axConnectToDB1.Login = "";
            this.axConnectToDB1.Name = "axConnectToDB1";
            this.axConnectToDB1.Pooling = true;
            this.axConnectToDB1.ShowSystemDatabase = true;
            this.axConnectToDB1.Size = new System.Drawing.Size(293, 200);
            this.axConnectToDB1.SourceType = SelsaRen.Common.Db.DataSourceType.MSSQL;
            this.axConnectToDB1.StoreEncryptedPassword = false;
            this.axConnectToDB1.TabIndex = 0;
            this.axConnectToDB1.TrustedConnection = true;
            this.axConnectToDB1.OptionsChanged += new SelsaRen.Common.UI.Controls.OptionsChangedEvent(this.Ax_OptionsChanged);
            // 
            // lblVertBig
            // 
            this.lblVertBig.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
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
            this.axConnectToDB2.BackColor = System.Drawing.Color.Transparent;
            this.axConnectToDB2.DatabaseName = "";
            this.axConnectToDB2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axConnectToDB2.Encrypt = false;
            this.axConnectToDB2.ExecutionTimeout = 10000;
            this.axConnectToDB2.Location = new System.Drawing.Point(12, 24);
            this.axConnectToDB2.Login = "";
            this.axConnectToDB2.Name = "axConnectToDB2";
            this.axConnectToDB2.Pooling = true;
            this.axConnectToDB2.ShowSystemDatabase = true;
            this.axConnectToDB2.Size = new System.Drawing.Size(293, 200);
            this.axConnectToDB2.SourceType = SelsaRen.Common.Db.DataSourceType.MSSQL;
            this.axConnectToDB2.StoreEncryptedPassword = false;
            this.axConnectToDB2.TabIndex = 1;
            this.axConnectToDB2.TrustedConnection = true;
            this.axConnectToDB2.OptionsChanged += new SelsaRen.Common.UI.Controls.OptionsChangedEvent(this.Ax_OptionsChanged);
            // 
            // AxConnectTo2DB
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbxPage);
            this.Name = "AxConnectTo2DB";
            this.Size = new System.Drawing.Size(670, 279);
            ((System.ComponentModel.ISupportInitialize)(this.gbxPage)).EndInit();
            this.gbxPage.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbxSource)).EndInit();
            this.gbxSource.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbxDestination)).EndInit();
            this.gbxDestination.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		#region Events

        /// <summary>
        /// Occurs when any of sub controls settings changes.
        /// </summary>
        public event OptionsChangedEvent ServerOptionsChanged;

        #endregion

        #region ApplyUILanguage

        /// <summary>
        /// Applies localized texts to the controls.
        /// </summary>
		protected override void	ApplyUILanguage()
		{
			base.ApplyUILanguage();

			// Replaces the designer's literal captions with localized resource strings once base
			// has applied its own texts.
			chkShowSystemDatabase.Text = Properties.ControlStrings.ShowSystemDatabases;
			
            btnClone.Text = Properties.ControlStrings.Clone;

            this.gbxSource.Text = Properties.ControlStrings.Source;
            this.gbxDestination.Text = Properties.ControlStrings.Destination;
		}

		#endregion

		#region Properties
		
        /// <summary>
        /// Gets first sub connect controls settings.
        /// </summary>
		public AxConnectToDBDiff SourceDataSource
		{
			get { return this.axConnectToDB1; }
		}

		
        /// <summary>
        /// Gets second sub connect controls settings.
        /// </summary>
		public AxConnectToDBDiff DestinationDataSource
		{
			get { return this.axConnectToDB2; }
		}

		/// <summary>
		/// Gets or sets the ability to show system database.
		/// </summary>
		[Category("SelsaRen")]
		public bool ShowSystemDatabase
		{
			get { return this.showSystemDatabase; }
			set	
			{ 
				// The chained assignment runs right to left: the field is set first, then both
				// editors, then the checkbox. The checkbox's CheckedChanged handler therefore
				// already sees the stored value.
				chkShowSystemDatabase.Checked = 
				axConnectToDB1.ShowSystemDatabase = 
				axConnectToDB2.ShowSystemDatabase = this.showSystemDatabase = value; 
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public string InitialDirectory
		{
			// The getter reads only the source editor. The setter writes to both editors, so the
			// two normally hold the same directory.
			get { return this.axConnectToDB1.InitialDirectory; }
			set
			{
				this.axConnectToDB1.InitialDirectory = value;
				this.axConnectToDB2.InitialDirectory = value;
			}
		}
		#endregion
		
		#region GetServerInfo

		/// <summary>
		/// Reads properties form project and apply them to the controls.
		/// </summary>
		public void LoadOptions(bool restoreLastDbs)
		{
			// In the designer, the project options held by Commons are not read.
			if(DesignMode)
				return;

			try
			{
				// Notification is switched off while the editors are filled, so option changes
				// they raise during loading are not forwarded as ServerOptionsChanged. The finally
				// block turns it back on even if loading throws.
				this.doNotify = false;
				this.LoadSubOptions(restoreLastDbs);
			}
			finally
			{
				this.doNotify = true;
			}
		}

		public void LoadSubOptions(bool restoreLastDbs)
		{
			// Goes through the property, so the checkbox and both editors follow the stored
			// option.
			this.ShowSystemDatabase = Commons.Tp.Options.CommonGeneral.ShowSystemDatabase;

            // An existing root diff project overrides the caller. For example, a caller passing
            // false still causes both editors to receive true.
            if (Commons.RootDiffProject.IsExists)
                restoreLastDbs = true;

            // The source editor loads from Database1 and the destination from Database2, the same
            // pairing SaveOptions uses.
            this.axConnectToDB1.LoadOptions(Commons.Tp.Database1.DatabaseInfo, restoreLastDbs, true);
            this.axConnectToDB2.LoadOptions(Commons.Tp.Database2.DatabaseInfo, restoreLastDbs, true);
		}

		#endregion
        
		#region SaveOptions

        /// <summary>
        /// Saves option to the project
        /// </summary>
		public void SaveOptions()
		{
            if (DesignMode) return;

            // Each editor saves its own settings before the project's matching database info
            // copies its values from that editor.
            this.axConnectToDB1.SaveOptions();
            Commons.Tp.Database1.DatabaseInfo.Clone(this.axConnectToDB1);

            this.axConnectToDB2.SaveOptions();
            Commons.Tp.Database2.DatabaseInfo.Clone(this.axConnectToDB2);
		}

		#endregion

        #region ApplyUI

        /// <summary>
        /// Applies user interface controls settings.
        /// </summary>
        /// <returns></returns>
		public bool Apply()
		{
			// Returns true only when both sides pass validation and both test connections succeed.
			return this.TryToConnect();
		}

		#endregion

		#region OnCreateControl,OnInitialize,OnLoad,OnDisconnect,OnSizeChanged

        /// <summary>
        /// User control OnLoad event handler.
        /// </summary>
        /// <param name="e">Event arguments.</param>
		protected override void OnLoad(EventArgs e)

		{
			base.OnLoad(e);

			if(DesignMode)
				return;
		}

        /// <summary>
        /// Pupulate with dbs when connecting is compleate
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnChangeServer( object sender, EventArgs e)
        {
            // The sender is compared by reference, and any sender other than the destination
            // editor is treated as the source. Whichever side changed, the other side's server
            // list is refreshed.
            if(Object.ReferenceEquals(sender, axConnectToDB2))
            {
                this.axConnectToDB1.RefreshServerList(true);
            }
            else
            {
                this.axConnectToDB2.RefreshServerList(true);
            }
        }


		#endregion

		#region ValidationAndCheck

        /// <summary>
        /// Checks correctness of the connection settings
        /// </summary>
        /// <returns></returns>
        public bool CheckCorrectness()
        {
            if (this.InvokeRequired)
            {
                // Invoke blocks until the UI thread has run this same method, then unboxes the
                // bool it returned.
                return (bool)this.Invoke(new CheckCorrectnessDelegate(this.CheckCorrectness));
            }
            else
            {
                // The || short-circuits, so the destination is not checked when the source already
                // fails.
                if (!axConnectToDB1.CheckCorrectness() || !axConnectToDB2.CheckCorrectness()) return false;
                else return true;
            }
        }

        /// <summary>
        /// Connects to the data sources
        /// </summary>
        /// <returns></returns>
		private bool OnConnect()
		{
			// Validation comes before any connection attempt. The source is tried first, and the
			// destination is not attempted if the source fails or throws.
			if(!CheckCorrectness())
				return false;

			try
			{
				if (!this.axConnectToDB1.CheckConnect())
					return false;
			}
			catch (Exception exc)
			{
				// The exception is shown to the user as a warning carrying its message, and the
				// caller sees only false.
				Messages.ShowWarning(
					String.Format(
						"Connection to source datasource failed. {0}",
						exc.Message));
				return false;
			}

			try
			{
				// Reached only after the source connected. A failure here is reported in the same
				// way but names the destination.
				if (!this.axConnectToDB2.CheckConnect())
					return false;
			}
			catch (Exception exc)
			{
				Messages.ShowWarning(
					String.Format(
						"Connection to destination datasource failed. {0}",
						exc.Message));
				return false;
			}

			return true;
		}

        /// <summary>
        /// Tries to connect to the data sources
        /// </summary>
        /// <returns></returns>
		private bool TryToConnect()
		{
			try
			{
				return this.OnConnect();
			}
			catch(System.Threading.ThreadAbortException )
			{
				// A thread abort during the connection attempt is reported as a failed connect.
				return false;
			}
		}

        /// <summary>
        /// Checks DBO rights on the connection to the current db
        /// </summary>
        /// <returns></returns>
		public static bool CheckDboRights()
		{
			return true;
		}
		#endregion

		#region EventHandling
		/// <summary>
		/// Handles OptionsChanged event of the control.
		/// </summary>
		private void Ax_OptionsChanged()
		{
			// Any editor setting change marks the control dirty. Unlike ServerOptionsChanged, this
			// is not suppressed while options load.
			this.SetDirty();
		}


        /// <summary>
        /// User control OptionsChanged event handler.
        /// </summary>
        private void Ax_ServerOptionsChanged()
        {
            // The handler is copied into a local before the null check, so an unsubscribe between
            // the check and the call cannot leave it null.
            OptionsChangedEvent handler = this.ServerOptionsChanged;
            if (this.doNotify && handler != null)
            {
                handler();
            }
        }

        /// <summary>
        /// Clone event handler.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void btnClone_Click(object sender, EventArgs e)
		{
            // One-way copy from source to destination. The source editor is left unchanged.
            this.axConnectToDB2.Clone(this.axConnectToDB1);
            this.SetDirty();
		}

        /// <summary>
        /// ShowSystemDatabase checkbox changed event handler.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void chkShowSystemDatabase_CheckedChanged(object sender, System.EventArgs e)
		{
			// Feeds the checkbox state back through the property, which fans it out to both
			// editors.
			this.ShowSystemDatabase = this.chkShowSystemDatabase.Checked;
			this.SetDirty();
		}

        private void btnCloneBack_Click(object sender, System.EventArgs e)
        {
            // Mirror of the clone handler: the destination's settings overwrite the source's.
            this.axConnectToDB1.Clone(this.axConnectToDB2);
            this.SetDirty();
        }

        private void btnReverse_Click(object sender, System.EventArgs e)
        {
            // The swap needs a third holder, because the first Clone into the source overwrites
            // its settings before the destination can copy them. The temporary control is never
            // added to the form, and is disposed once the swap is done.
            AxConnectToDBDiff temp = new AxConnectToDBDiff();
            temp.Clone(axConnectToDB1);
            axConnectToDB1.Clone(axConnectToDB2);
            axConnectToDB2.Clone(temp);
            temp.Dispose();

            SetDirty();
        }

        /// <summary>
        /// OnHelpRequested event handler.
        /// </summary>
        /// <param name="hevent">Help event arguments.</param>
        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            // Shows help only when no inner control has already handled the request. The base
            // handler is still called afterwards.
            if (!hevent.Handled)
            {
                this.ShowHelp();
                hevent.Handled = true;
            }
            base.OnHelpRequested(hevent);
        }

        #region ISupportHelp Members

        /// <summary>
        /// Show help
        /// </summary>
        public void ShowHelp()
        {
            // A focused child that supports help shows its own topic. Otherwise the general
            // data-source setup topic is opened.
            ISupportHelp helpControl = this.ActiveControl as ISupportHelp;
            if (helpControl == null)
                SelsaRen.Common.Misc.ProductHelp.ShowTopic("Set_up_Data_Sources.htm");
            else 
                helpControl.ShowHelp();
        }

        #endregion

        /// <summary>
        /// User control SizeChanged event handler.
        /// </summary>
        /// <param name="e">Event arguments.</param>
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);

			if(DesignMode)
				return;	
		}
		#endregion		
    }
}
