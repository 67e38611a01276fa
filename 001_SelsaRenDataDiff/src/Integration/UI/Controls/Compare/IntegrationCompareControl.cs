/*
 * Hosts a two-tab editor, for two database connections and for comparison options, and binds both
 * tabs to one DiffTempProject created with the control. Clicking Compare applies the connection UI
 * to that project and writes the options UI into it. It then saves the project as a temporary file
 * and starts SelsaRenDataDiff.exe from this assembly's folder with that file's path. Personal
 * default options live in defaultOptions and persist under a MyDefaultOptions element of
 * Options.xml in a per-major-version folder. Dirty notifications are held back until OnLoad clears
 * loadingState.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using SelsaRen.Common;
using SelsaRen.Common.Db;
using SelsaRen.Common.Misc;
using SelsaRen.Common.UI.Controls;
using SelsaRen.Common.UI.Forms;
using SelsaRen.DataDiff.Engine;
using SelsaRen.DataDiff.Engine.Metadata;
using SelsaRen.DataDiff.UI.Controls;

using DS = SelsaRen.DataDiff.UI.Classes;

namespace SelsaRen.DataDiff.Integration.UI.Controls.Compare
{
	/// <summary>
	/// Control wich hosts SelsaRenDataDiff Compare UI
	/// </summary>
	public class IntegrationCompareControl : AxUserControl
	{
        #region Private members and defeintions
        /// <summary>
        /// The one project shared by connectTo2DB and projectOptions; every Compare click reapplies
        /// the UI to it and saves it again under a new temporary file name.
        /// </summary>
        private DiffTempProject diffTempProject = new DiffTempProject();
        private Janus.Windows.UI.Tab.UITab tabCompare;
        private Janus.Windows.UI.Tab.UITabPage tpConnection;
        private Janus.Windows.UI.Tab.UITabPage tpOptions;
	    private Panel panel1;
        private AxConnectTo2Db connectTo2DB;
        private ProjectOptions projectOptions;
	    private Janus.Windows.EditControls.UIButton btnCompare;

		private Janus.Windows.UI.CommandBars.UICommandManager uiCommandManager1;

		private Janus.Windows.UI.CommandBars.UIRebar BottomRebar1;
		private Janus.Windows.UI.CommandBars.UIRebar TopRebar1;

		private System.ComponentModel.IContainer components = null;
		private Janus.Windows.UI.CommandBars.UIRebar LeftRebar1;
		private Janus.Windows.UI.CommandBars.UIRebar RightRebar1;
		private Janus.Windows.EditControls.UIButton btnMyDefaults;
		private Janus.Windows.EditControls.UIButton btnDefaults;
		private Janus.Windows.UI.CommandBars.UICommand SelsaRenDefaults;
		private Janus.Windows.UI.CommandBars.UICommand MyDefaults;
		private Janus.Windows.EditControls.UIGroupBox gbxOptionsBottom;
        private Janus.Windows.EditControls.UIGroupBox groupBox;
		private Janus.Windows.UI.CommandBars.UIContextMenu uiContextMenu;
		private Janus.Windows.UI.CommandBars.UICommand SelsaRenDefaults1;
		private Janus.Windows.UI.CommandBars.UICommand MyDefaults1;
		/// <summary>
		/// Personal defaults in memory; filled from Options.xml by LoadDefaultSettings in the
		/// constructor and written back by SaveDefaultSettings. If the file can't be read, it keeps
		/// the values of a new Options.
		/// </summary>
		private Engine.Options defaultOptions = new Engine.Options();
        /// <summary>
        /// True from construction until OnLoad, so changes reported while the constructor fills the
        /// child controls don't mark the control dirty.
        /// </summary>
        private bool loadingState = true;

	    private object _parentIntegrationWindow = null;
		#endregion
		
		#region Public memebers

		/// <summary>
		/// Gets/sets parent integration window
		/// </summary>
		/// <value>The parent integration window.</value>
		public object ParentIntegrationWindow
		{
			get
			{
				return _parentIntegrationWindow;
			}
			set
			{
				_parentIntegrationWindow = value;
			}
		}
		#endregion

		#region Overriden methods

		protected override void SetDirty()
		{
            if (!loadingState)
				base.SetDirty();
		}

		public void LoadOptions(IDataDiffDatabaseInfo dbInfo, bool dbInfoIsCorrect)
		{
			LoadOptions(dbInfo, dbInfoIsCorrect, false);
		}
        /// <summary>
        /// Loads the connection options from the temporary project
        /// </summary>
        public void LoadOptions(IDataDiffDatabaseInfo dbInfo, bool dbInfoIsCorrect, bool doPopulate)
        {
            connectTo2DB.LoadOptions(diffTempProject, false);
        }

        public void SaveOptions()
        {
            if (DesignMode)
                return;
        }

		/// <summary>
		/// Applies the User Interface language
		/// </summary>
		protected override void ApplyUILanguage()
		{
            base.ApplyUILanguage();
		}

		public bool CheckCorrectness(bool silentMode)
		{
			return true;
		}

		public bool CheckCorrectness()
		{
			return CheckCorrectness(false);
		}
		#endregion

		#region Constructors and overides
		/// <summary>
		/// Assigned at the end of each constructor, so it refers to the most recently created
		/// control.
		/// </summary>
		public static IntegrationCompareControl Instance;

	    public IntegrationCompareControl()
	    {

	        InitializeComponent();

	        connectTo2DB.LoadOptions(diffTempProject, false);
            // The options control must get the project's Options before Init, because Init binds
            // its rows to those sections; LoadOptions then shows their values.
            projectOptions.Options = diffTempProject.Options;
	        projectOptions.Init();
            projectOptions.LoadOptions();

	        Instance = this;

			// Runs after the project's options are already shown, so the personal defaults only go
			// into defaultOptions and appear in the UI only when the user picks them.
			LoadDefaultSettings();
	    }

	    /// <summary>
		/// Called when loaded
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

            loadingState = false;
		}
	    #endregion

		#region Event handlers

        /// <summary>
        /// Fired when options are changed
        /// </summary>
        private void Ax_OptionsChanged()
        {
            SetDirty();
        }

        /// <summary>
        /// Fired when server options are changed
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void Ax_ServerOptionsChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

		/// <summary>
		/// Handles Help button click event
		/// </summary>
		/// <param name="hevent">Help event arguemnts</param>
		protected override void OnHelpRequested(HelpEventArgs hevent)
		{
			ShowHelp();
			// Marking the event handled keeps it from being passed on to parent controls once this
			// control has shown its own topic.
			hevent.Handled = true;
			base.OnHelpRequested (hevent);
		}

		/// <summary>
		/// Shows help for object
		/// </summary>
        public void ShowHelp()
		{
			ProductHelp.ShowTopic(this, "Choosing_Databases.htm");
		}

		#endregion

		private void CheckInterface()
		{
		}

        /// <summary>
        /// Fires when project is modified
        /// </summary>
        /// <param name="sender">Calling object</param>
        /// <param name="e">Event arguments</param>
        private void OnModified(object sender, EventArgs e)
        {
            SetDirty();
        }

        public void SetSourceDatabase(CurrentSession cs)
	    {
            connectTo2DB.SourceDataSource.LoadOptions(cs, true);
	    }

        public void SetDestinationDatabase(CurrentSession cs)
        {
            connectTo2DB.DestinationDataSource.LoadOptions(cs, true);
        }

	    private void btnCompare_Click(object sender, EventArgs e)
	    {
	        // Any exception from applying, saving or starting the process is only logged, so a
	        // failed comparison never escapes the click handler.
	        try
	        {
                LogHelper.LogInformation("Start comparison");
	            // When Apply returns false, nothing is saved and no process is started.
	            if (connectTo2DB.Apply(diffTempProject))
	            {
                    LogHelper.LogInformation("Start saving temporary project");
	                SaveTemporaryProject();
                    LogHelper.LogInformation("Start running DataDiff application");
                    RunDataDiffApplication();
	            }
	        }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
	    }

	    private void SaveTemporaryProject()
	    {
	        // Both UIs are written into the project before it is saved, so the file holds what is
	        // on screen at the moment of the click.
	        connectTo2DB.SaveOptions();
	        projectOptions.SaveOptions();
	        diffTempProject.SaveTempProject();
	    }

	    private void RunDataDiffApplication()
        {
            string strDataDiffAddinLocation = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
            int position = strDataDiffAddinLocation.IndexOf("file:");
            if (position >= 0)
                strDataDiffAddinLocation = strDataDiffAddinLocation.Substring(6);
            
            string appAssemblyPath = Path.Combine(strDataDiffAddinLocation, "SelsaRenDataDiff.exe");
            // The application is expected beside this assembly; if it is absent, the user is
            // warned and nothing starts.
            if (!(File.Exists(appAssemblyPath)))
            {
                Messages.ShowWarning("SelsaRen Data Diff application could not be found at " + strDataDiffAddinLocation + ".");
                return;
            }

            LogHelper.LogInformation(string.Format("Run DataDiff application as {0} {1}", appAssemblyPath, "\"" + diffTempProject.FileName + "\" /gui_no_compwizard /tempproj"));
	        // The quotes keep a project path with spaces as one argument, and the call returns
	        // without waiting for the application to exit.
	        Process.Start(appAssemblyPath, "\"" + diffTempProject.FileName + "\" /gui_no_compwizard /tempproj");

        }

        private void tpConnection_ClientSizeChanged(object sender, EventArgs e)
        {
            // Keeps a scroll area of at least 690 by 290; a 500 by 400 page gets 690 by 400, so
            // only a horizontal scroll bar appears.
            tpConnection.AutoScrollMinSize = new Size(Math.Max(690,
                            tpConnection.ClientSize.Width)
                            , Math.Max(290, tpConnection.ClientSize.Height));
        }

        public static string TemporaryPath
        {
            get
            {
                // Each read builds the path under the user's local application data and the
                // company name and creates the folder if needed, so callers can write into it at
                // once.
                string tempPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                tempPath = Path.Combine(tempPath, ProductInfo.CompanyName);
                // One folder per major version. For version 3.x the folder is "SelsaRenDiff3".
                tempPath = Path.Combine(tempPath, "SelsaRenDiff" + ProductInfo.Version.Major.ToString(System.Globalization.CultureInfo.InvariantCulture));

                if (!Directory.Exists(tempPath))
                    Directory.CreateDirectory(tempPath);

                return tempPath;
            }
        }
        private static string OptionsFilePath
        {
            get
            {
                return Path.Combine(TemporaryPath, "Options.xml");
            }
        }
        private void LoadDefaultSettings()
        {
            try
            {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                // With no resolver, external DTDs or entities the file refers to are not fetched
                // while loading.
                doc.XmlResolver = null;
                doc.Load(OptionsFilePath);

                // A missing file, bad XML or a missing MyDefaultOptions element throws (the last
                // through the null defElem), is logged, and leaves defaultOptions unchanged.
                System.Xml.XmlElement defElem = doc.DocumentElement["MyDefaultOptions"];

                defaultOptions.AsXmlString = defElem.InnerXml;
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
        }
        private void SaveDefaultSettings()
        {
            try
            {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.XmlResolver = null;
                // A missing file or MyDefaultOptions element is created.
                if (File.Exists(OptionsFilePath))
                    doc.Load(OptionsFilePath);
                else
                    doc.AppendChild(doc.CreateElement("Options"));

                // The existing element is reused if present; its inner XML is replaced whole,
                // while other children of the root are written back as they were.
                System.Xml.XmlElement defElem = doc.DocumentElement["MyDefaultOptions"]
                    ?? (System.Xml.XmlElement)doc.DocumentElement.AppendChild(doc.CreateElement("MyDefaultOptions"));
                defElem.InnerXml = defaultOptions.AsXmlString;
                doc.Save(OptionsFilePath);
            }
            catch (Exception ex)
            {
                // Write failures, such as a read-only folder, are only logged; the in-memory
                // defaults still hold the new values.
                LogHelper.LogException(ex);
            }
        }
        private void btnMyDefaults_Click(object sender, EventArgs e)
        {
            // SaveOptions writes the UI into the sections the rows were bound to at Init, the
            // project's. Their values are taken as personal defaults, then the project's own
            // values are put back, leaving the project's options untouched.
            string oldOptions = projectOptions.Options.AsXmlString;
            projectOptions.SaveOptions();
            defaultOptions.AsXmlString = projectOptions.Options.AsXmlString;
            projectOptions.Options.AsXmlString = oldOptions;
            // Written to disk at once, so a control created later picks these defaults up in its
            // constructor.
            SaveDefaultSettings();
        }

        private void btnDefaults_Click(object sender, EventArgs e)
        {
            // This shows the personal defaults in the UI without changing the project's options:
            // the rows read the project's sections, so the defaults stand there for the load only.
            // The next SaveOptions, run on Compare, copies them into the project.
            string oldOptions = projectOptions.Options.AsXmlString;
            projectOptions.Options.AsXmlString = defaultOptions.AsXmlString;
            projectOptions.LoadOptions();
            // The restore must come after LoadOptions; restoring first would load the project's
            // own values back into the UI.
            projectOptions.Options.AsXmlString = oldOptions;

        }

	    private void uiCommandManager1_CommandClick(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
	    {
            // Commands are matched by reference to the manager's own commands; any other command
            // does nothing.
            if (e.Command == SelsaRenDefaults)
            {
                projectOptions.SetDefault();
            }
            else if (e.Command == MyDefaults)
            {
                // Reuses the Defaults button handler, which ignores its sender and arguments.
                btnDefaults_Click(null, null);
            }

	    }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only components tracked by the container, such as the command manager created
                // with it, are disposed here; child controls are disposed by the base call.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabCompare = new Janus.Windows.UI.Tab.UITab();
            this.tpConnection = new Janus.Windows.UI.Tab.UITabPage();
            this.connectTo2DB = new AxConnectTo2Db();
            this.tpOptions = new Janus.Windows.UI.Tab.UITabPage();
            this.groupBox = new Janus.Windows.EditControls.UIGroupBox();
            this.projectOptions = new SelsaRen.DataDiff.UI.Controls.ProjectOptions();
            this.gbxOptionsBottom = new Janus.Windows.EditControls.UIGroupBox();
            this.btnMyDefaults = new Janus.Windows.EditControls.UIButton();
            this.btnDefaults = new Janus.Windows.EditControls.UIButton();
            this.uiContextMenu = new Janus.Windows.UI.CommandBars.UIContextMenu();
            this.uiCommandManager1 = new Janus.Windows.UI.CommandBars.UICommandManager(this.components);
            this.BottomRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.SelsaRenDefaults = new Janus.Windows.UI.CommandBars.UICommand("SelsaRenDefaults");
            this.MyDefaults = new Janus.Windows.UI.CommandBars.UICommand("MyDefaults");
            this.LeftRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.RightRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.TopRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.SelsaRenDefaults1 = new Janus.Windows.UI.CommandBars.UICommand("SelsaRenDefaults");
            this.MyDefaults1 = new Janus.Windows.UI.CommandBars.UICommand("MyDefaults");
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCompare = new Janus.Windows.EditControls.UIButton();
            ((System.ComponentModel.ISupportInitialize)(this.tabCompare)).BeginInit();
            this.tabCompare.SuspendLayout();
            this.tpConnection.SuspendLayout();
            this.tpOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox)).BeginInit();
            this.groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbxOptionsBottom)).BeginInit();
            this.gbxOptionsBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiContextMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiCommandManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabCompare
            // 
            this.tabCompare.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabCompare.Location = new System.Drawing.Point(0, 0);
            this.tabCompare.Name = "tabCompare";
            this.tabCompare.Size = new System.Drawing.Size(700, 308);
            this.tabCompare.TabIndex = 21;
            this.tabCompare.TabPages.AddRange(new Janus.Windows.UI.Tab.UITabPage[] {
            this.tpConnection,
            this.tpOptions});
            // 
            // tpConnection
            // 
            this.tpConnection.AutoScroll = true;
            this.tpConnection.Controls.Add(this.connectTo2DB);
            this.tpConnection.Key = "tpConnection";
            this.tpConnection.Location = new System.Drawing.Point(1, 21);
            this.tpConnection.MinimumSize = new System.Drawing.Size(100, 100);
            this.tpConnection.Name = "tpConnection";
            this.tpConnection.Size = new System.Drawing.Size(696, 284);
            this.tpConnection.TabStop = true;
            this.tpConnection.Text = "Connection";
            this.tpConnection.ClientSizeChanged += new System.EventHandler(this.tpConnection_ClientSizeChanged);
            // 
            // connectTo2DB
            // 
            this.connectTo2DB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.connectTo2DB.Location = new System.Drawing.Point(0, 0);
            this.connectTo2DB.MinimumSize = new System.Drawing.Size(670, 319);
            this.connectTo2DB.Name = "connectTo2DB";
            this.connectTo2DB.Size = new System.Drawing.Size(696, 319);
            this.connectTo2DB.TabIndex = 0;
            // 
            // tpOptions
            // 
            this.tpOptions.Controls.Add(this.groupBox);
            this.tpOptions.Controls.Add(this.gbxOptionsBottom);
            this.tpOptions.Key = "tpOptions";
            this.tpOptions.Location = new System.Drawing.Point(1, 21);
            this.tpOptions.Name = "tpOptions";
            this.tpOptions.Size = new System.Drawing.Size(696, 284);
            this.tpOptions.TabStop = true;
            this.tpOptions.Text = "Options";
            // 
            // groupBox
            // 
            this.groupBox.AutoScroll = true;
            this.groupBox.Controls.Add(this.projectOptions);
            this.groupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox.FrameStyle = Janus.Windows.EditControls.FrameStyle.NoBorders;
            this.groupBox.Location = new System.Drawing.Point(0, 0);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new System.Drawing.Size(696, 247);
            this.groupBox.TabIndex = 1;
            // 
            // projectOptions
            // 
            this.projectOptions.AutoScroll = true;
            this.projectOptions.BackColor = System.Drawing.Color.White;
            this.projectOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.projectOptions.Location = new System.Drawing.Point(0, 0);
            this.projectOptions.MinimumSize = new System.Drawing.Size(483, 306);
            this.projectOptions.Name = "projectOptions";
            this.projectOptions.Options = null;
            this.projectOptions.Padding = new System.Windows.Forms.Padding(0, 16, 0, 0);
            this.projectOptions.Size = new System.Drawing.Size(679, 306);
            this.projectOptions.TabIndex = 0;
            // 
            // gbxOptionsBottom
            // 
            this.gbxOptionsBottom.BackColor = System.Drawing.Color.White;
            this.gbxOptionsBottom.Controls.Add(this.btnMyDefaults);
            this.gbxOptionsBottom.Controls.Add(this.btnDefaults);
            this.gbxOptionsBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gbxOptionsBottom.FrameStyle = Janus.Windows.EditControls.FrameStyle.NoBorders;
            this.gbxOptionsBottom.Location = new System.Drawing.Point(0, 247);
            this.gbxOptionsBottom.Name = "gbxOptionsBottom";
            this.gbxOptionsBottom.Size = new System.Drawing.Size(696, 37);
            this.gbxOptionsBottom.TabIndex = 2;
            // 
            // btnMyDefaults
            // 
            this.btnMyDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMyDefaults.Location = new System.Drawing.Point(543, 8);
            this.btnMyDefaults.Name = "btnMyDefaults";
            this.btnMyDefaults.Size = new System.Drawing.Size(146, 23);
            this.btnMyDefaults.TabIndex = 7;
            this.btnMyDefaults.Text = "Save as My Defaults";
            this.btnMyDefaults.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            this.btnMyDefaults.Click += new System.EventHandler(this.btnMyDefaults_Click);
            // 
            // btnDefaults
            // 
            this.btnDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDefaults.ButtonStyle = Janus.Windows.EditControls.ButtonStyle.DropDown;
            this.btnDefaults.DropDownContextMenu = this.uiContextMenu;
            this.btnDefaults.Location = new System.Drawing.Point(8, 8);
            this.btnDefaults.Name = "btnDefaults";
            this.btnDefaults.Size = new System.Drawing.Size(75, 23);
            this.btnDefaults.TabIndex = 1;
            this.btnDefaults.Text = "Defaults";
            this.btnDefaults.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            this.btnDefaults.Click += new System.EventHandler(this.btnDefaults_Click);
            // 
            // uiContextMenu
            // 
            this.uiContextMenu.CommandManager = this.uiCommandManager1;
            this.uiContextMenu.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.SelsaRenDefaults1,
            this.MyDefaults1});
            this.uiContextMenu.Key = "ContextMenu";
            this.uiContextMenu.UseThemes = Janus.Windows.UI.InheritableBoolean.True;
            this.uiContextMenu.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            // 
            // uiCommandManager1
            // 
            this.uiCommandManager1.BottomRebar = this.BottomRebar1;
            this.uiCommandManager1.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.SelsaRenDefaults,
            this.MyDefaults});
            this.uiCommandManager1.ContainerControl = this;
            this.uiCommandManager1.ContextMenus.AddRange(new Janus.Windows.UI.CommandBars.UIContextMenu[] {
            this.uiContextMenu});
            this.uiCommandManager1.Id = new System.Guid("dce03d73-efb0-4cfc-91af-114bd532dc18");
            this.uiCommandManager1.LeftRebar = this.LeftRebar1;
            this.uiCommandManager1.RightRebar = this.RightRebar1;
            this.uiCommandManager1.TopRebar = this.TopRebar1;
            this.uiCommandManager1.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            this.uiCommandManager1.CommandClick += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.uiCommandManager1_CommandClick);
            // 
            // BottomRebar1
            // 
            this.BottomRebar1.CommandManager = this.uiCommandManager1;
            this.BottomRebar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BottomRebar1.Location = new System.Drawing.Point(0, 0);
            this.BottomRebar1.Name = "BottomRebar1";
            this.BottomRebar1.Size = new System.Drawing.Size(0, 0);
            // 
            // SelsaRenDefaults
            // 
            this.SelsaRenDefaults.Key = "SelsaRenDefaults";
            this.SelsaRenDefaults.Name = "SelsaRenDefaults";
            this.SelsaRenDefaults.Text = "SelsaRen Defaults";
            // 
            // MyDefaults
            // 
            this.MyDefaults.Key = "MyDefaults";
            this.MyDefaults.Name = "MyDefaults";
            this.MyDefaults.Text = "My Defaults";
            // 
            // LeftRebar1
            // 
            this.LeftRebar1.CommandManager = this.uiCommandManager1;
            this.LeftRebar1.Dock = System.Windows.Forms.DockStyle.Left;
            this.LeftRebar1.Location = new System.Drawing.Point(0, 0);
            this.LeftRebar1.Name = "LeftRebar1";
            this.LeftRebar1.Size = new System.Drawing.Size(0, 0);
            // 
            // RightRebar1
            // 
            this.RightRebar1.CommandManager = this.uiCommandManager1;
            this.RightRebar1.Dock = System.Windows.Forms.DockStyle.Right;
            this.RightRebar1.Location = new System.Drawing.Point(0, 0);
            this.RightRebar1.Name = "RightRebar1";
            this.RightRebar1.Size = new System.Drawing.Size(0, 0);
            // 
            // TopRebar1
            // 
            this.TopRebar1.CommandManager = this.uiCommandManager1;
            this.TopRebar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopRebar1.Location = new System.Drawing.Point(0, 0);
            this.TopRebar1.Name = "TopRebar1";
            this.TopRebar1.Size = new System.Drawing.Size(700, 0);
            // 
            // SelsaRenDefaults1
            // 
            this.SelsaRenDefaults1.Key = "SelsaRenDefaults";
            this.SelsaRenDefaults1.Name = "SelsaRenDefaults1";
            // 
            // MyDefaults1
            // 
            this.MyDefaults1.Key = "MyDefaults";
            this.MyDefaults1.Name = "MyDefaults1";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.btnCompare);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 308);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(700, 33);
            this.panel1.TabIndex = 22;
            // 
            // btnCompare
            // 
            this.btnCompare.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCompare.Location = new System.Drawing.Point(613, 5);
            this.btnCompare.Name = "btnCompare";
            this.btnCompare.Size = new System.Drawing.Size(75, 23);
            this.btnCompare.TabIndex = 5;
            this.btnCompare.Text = "Compare";
            this.btnCompare.Click += new System.EventHandler(this.btnCompare_Click);
            // 
            // IntegrationCompareControl
            // 
            this.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.Controls.Add(this.tabCompare);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.TopRebar1);
            this.Name = "IntegrationCompareControl";
            this.Size = new System.Drawing.Size(700, 341);
            ((System.ComponentModel.ISupportInitialize)(this.tabCompare)).EndInit();
            this.tabCompare.ResumeLayout(false);
            this.tpConnection.ResumeLayout(false);
            this.tpOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox)).EndInit();
            this.groupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbxOptionsBottom)).EndInit();
            this.gbxOptionsBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiContextMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiCommandManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
	}
}
