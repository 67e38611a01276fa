/*
 * Hosts a two-tab panel for choosing two databases and comparison options, then hands the
 * comparison to the separate SelsaRenDiff.exe. The constructor creates a fresh Core.TempProject,
 * wraps it in a DiffTempProject and binds the options tab to that project's Options object;
 * defaults saved in Options.xml are read into Options.DefaultOptions last. Compare applies the
 * connection settings, writes the temporary project file and starts the executable with that
 * file's path. The Defaults actions move options between the temporary project, the options tab
 * and Options.DefaultOptions, snapshotting the project's options first so they can be put back
 * unchanged.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using SelsaRen.Common;
using SelsaRen.Common.Db;
using SelsaRen.Common.Misc;
using SelsaRen.Common.UI.Controls;
using SelsaRen.Common.UI.Forms;
using SelsaRen.Diff.Common;
using SelsaRen.Diff.Engine;
using SelsaRen.Diff.Engine.Db;
using SelsaRen.Diff.Engine.Options;
using SelsaRen.Diff.UI;
using SelsaRen.Diff.UI.Controls;
using Janus.Windows.UI.CommandBars;
using Janus.Windows.UI.Tab;

namespace SelsaRen.Diff.Integration.UI.Controls.Compare
{
    public class IntegrationCompareControl : AxUserControl
    {
        /// <summary>
        /// Set by each constructor call, so it refers to the most recently created control.
        /// </summary>
        public static IntegrationCompareControl Instance;
        private object _parentIntegrationWindow;
        public object ParentIntegrationWindow
        {
            get { return this._parentIntegrationWindow; }
            set { this._parentIntegrationWindow = value; }
        }
        /// <summary>
        /// Wraps the same CoreProject that is stored in Core.TempProject and is the object written
        /// to disk on Compare.
        /// </summary>
        DiffTempProject diffTempProject;
        /// <summary>
        /// True from construction until OnLoad, so change events raised while the tabs are being
        /// filled do not mark the control dirty.
        /// </summary>
        private bool loadingState = true;

        private System.ComponentModel.IContainer components;
        private Janus.Windows.UI.Tab.UITab tabCompare;
        private Janus.Windows.UI.Tab.UITabPage tpConnection;
        private Janus.Windows.UI.Tab.UITabPage tpOptions;
        private AxConnectTo2DB connectTo2DB;
        private ProjectOptions projectOptions;
        private System.Windows.Forms.Panel panel1;
        private Janus.Windows.EditControls.UIButton btnCompare;
        private Janus.Windows.EditControls.UIGroupBox groupBox;
        private Janus.Windows.EditControls.UIGroupBox gbxOptionsBottom;
        private Janus.Windows.EditControls.UIButton btnMyDefaults;
        private Janus.Windows.EditControls.UIButton btnDefaults;
        private Janus.Windows.UI.CommandBars.UICommandManager uiCommandManager1;
        private Janus.Windows.UI.CommandBars.UIRebar BottomRebar1;
        private Janus.Windows.UI.CommandBars.UIRebar TopRebar1;
        private Janus.Windows.UI.CommandBars.UIRebar LeftRebar1;
        private Janus.Windows.UI.CommandBars.UIRebar RightRebar1;
        private Janus.Windows.UI.CommandBars.UICommand SelsaRenDefaults;
        private Janus.Windows.UI.CommandBars.UICommand MyDefaults;
        private Janus.Windows.UI.CommandBars.UIContextMenu uiContextMenu;
        private Janus.Windows.UI.CommandBars.UICommand SelsaRenDefaults1;
        private Janus.Windows.UI.CommandBars.UICommand MyDefaults1;

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the IntegrationCompareControl class.
        /// </summary>
        public IntegrationCompareControl()
        {
            InitializeComponent();
			Config.ConfigureActivation(Core.DiffActivationManager);
            Commons.Init();
            // Must come before the next lines, because the wrapper and the options tab both take
            // this new project.
            Core.TempProject = Core.NewProject();
            diffTempProject =  new DiffTempProject(Core.TempProject);
            connectTo2DB.LoadOptions(false);
            projectOptions.Options = Core.TempProject.Options;
            projectOptions.Init();
            projectOptions.LoadOptions(true);
			Instance = this;
			// Runs last; a missing or malformed Options.xml is only logged and leaves
			// Options.DefaultOptions as it was.
			LoadDefaultSettings();
        }
        #endregion

        protected override void SetDirty()
        {
            if (!this.loadingState)
            {
                base.SetDirty();
            }
        }

        public void LoadOptions(IDiffDatabaseInfo dbInfo, bool dbInfoIsCorrect)
        {
            LoadOptions(dbInfo, dbInfoIsCorrect, false);
        }
        public void LoadOptions(IDiffDatabaseInfo dbInfo, bool dbInfoIsCorrect, bool doPopulate)
        {
            this.connectTo2DB.LoadOptions(false);
        }

        public void SaveOptions()
        {
            if (this.DesignMode) { return; }
        }

		
		protected override void ApplyUILanguage()
		{
			base.ApplyUILanguage ();
		}
		
        #region Connection UI
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Only from here on do the change handlers reach base.SetDirty.
            this.loadingState = false;
        }
        #endregion

        public bool CheckCorrectness(bool silentMode)
        {
            return true;
        }

        public bool CheckCorrectness()
        {
            return CheckCorrectness(false);
        }   
        private void Ax_OptionsChanged()
        {
            this.SetDirty();
        }

        private void Ax_ServerOptionsChanged(object sender, EventArgs e)
        {
            this.SetDirty();
        }

        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            ShowHelp();
            hevent.Handled = true;
            base.OnHelpRequested(hevent);
        }
        public void ShowHelp()
        {
			ProductHelp.ShowTopic(this, "Choosing_Databases.htm");
        }

        private void CheckInterface()
        {
           
        }

        private void OnModified(object sender, EventArgs e)
        {
            this.SetDirty();
        }

        public void SetSourceDatabase(CurrentSession cs)
        {
            // The session is cast, so it must implement IDiffDatabaseInfo or an
            // InvalidCastException is thrown.
            this.connectTo2DB.SourceDataSource.LoadOptions((IDiffDatabaseInfo)cs, true);
        }

        public void SetDestinationDatabase(CurrentSession cs)
        {
            this.connectTo2DB.DestinationDataSource.LoadOptions((IDiffDatabaseInfo)cs, true);
        }

        private void btnCompare_Click(object sender, EventArgs e)
        {
            // Nothing is saved or launched unless the connection panel accepts its current input.
            if (connectTo2DB.Apply())
            {
                SaveTemporaryProject();
                RunDiffApplication();
            }
        }
        
        private void SaveTemporaryProject()
        {
        	// Both panels push their values into Core.TempProject first; the file-name maps are
        	// then copied onto diffTempProject, which saves them with the project.
        	connectTo2DB.SaveOptions();
        	projectOptions.SaveOptions();
        	diffTempProject.MapDbTypeToFileName1 = Core.TempProject.MapDbTypeToFileName1;
        	diffTempProject.MapDbTypeToFileName2 = Core.TempProject.MapDbTypeToFileName2;        	
        	diffTempProject.SaveTempProject();
        }
        
        private void RunDiffApplication()
        {
        	// CodeBase is a URI, so its local path gives the directory.
        	string outputDir = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
        	int fileIndex = outputDir.IndexOf("file:");
        	if (fileIndex >= 0)
        		outputDir = outputDir.Substring(6);
        	
        	string diffExe = Path.Combine(outputDir , "SelsaRenDiff.exe");
			// When the executable is missing, the temporary project file has already been written
			// and stays on disk.
			if (!File.Exists(diffExe))
			{
				Messages.ShowWarning("SelsaRen Diff application could not be found at " + outputDir + ".");
				return;
			}
			// The project path is quoted so that spaces survive as one argument; the process is
			// started without waiting for it to finish.
			System.Diagnostics.Process.Start(diffExe, "\"" + diffTempProject.FileName + "\" /gui_no_compwizard /tempproj /logging"); 
        }
        
        void tpConnection_ClientSizeChanged(object sender, EventArgs e)
        {
            // Keeps a scrollable area of at least 690 by 290. With a client size of 500 by 400 the
            // minimum becomes 690 by 400, so only a horizontal scroll bar appears.
            tpConnection.AutoScrollMinSize = new Size(Math.Max(690, tpConnection.ClientSize.Width), Math.Max(290, tpConnection.ClientSize.Height));
        }

		#region Temporary path and options file
        /// <summary>
        /// Getter for temporary path
        /// </summary>
        public static string TemporaryPath
        {
            get
            {
                // Result is LocalApplicationData\CompanyName\SelsaRenDiff plus the major version.
                // For major 5 the last folder is SelsaRenDiff5. The folder is created on first
                // access.
                string path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                path = Path.Combine(path, ProductInfo.CompanyName);
                path = Path.Combine(path, "SelsaRenDiff" + ProductInfo.Version.Major.ToString(CultureInfo.InvariantCulture));
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);

                return path;
            }
        }
        /// <summary>
        /// Getter for options file path
        /// </summary>
        private static string OptionsFilePath
        {
            get { return Path.Combine(TemporaryPath, "Options.xml"); }
        }
        /// <summary>
        /// Load default setttings for application
        /// </summary>
        private void LoadDefaultSettings()
        {
            try
            {

                XmlDocument doc = new XmlDocument();
                // With no resolver, loading does not fetch external DTDs or entities.
                doc.XmlResolver = null;
                doc.Load(OptionsFilePath);
                // If the file or the DefaultOptions element is missing, Load throws or root is
                // null and the next line throws; either way the catch logs it and the defaults
                // stay unchanged.
                XmlElement root = doc.DocumentElement["DefaultOptions"];

                Options.DefaultOptions.OptionsFromXml(root.InnerXml);

            }
            catch (Exception exc)
            {
                LogHelper.LogException(exc);
            }
        }

        /// <summary>
        /// Save default settings for application
        /// </summary>
        private void SaveDefaultSettings()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                // A missing file or DefaultOptions element is created.
                if (File.Exists(OptionsFilePath))
                    doc.Load(OptionsFilePath);
                else
                    doc.AppendChild(doc.CreateElement("Options"));
                XmlElement root = doc.DocumentElement["DefaultOptions"]
                    ?? (XmlElement)doc.DocumentElement.AppendChild(doc.CreateElement("DefaultOptions"));
                // Only the DefaultOptions content is replaced; other elements under the root are
                // kept as loaded.
                root.InnerXml = Options.DefaultOptions.OptionsToXml();
                doc.Save(OptionsFilePath);
            }
            catch (Exception exc)
            {
                LogHelper.LogException(exc);
            }
        }
		#endregion
		
        private void btnMyDefaults_Click(object sender, EventArgs e)
        {
            // Snapshot of the temporary project's options, taken before the tab writes into them.
            Options options = new Options();
            options.OptionsFromXml(Core.TempProject.Options.OptionsToXml());
            
            projectOptions.SaveOptions();
            // The defaults take the project's options as they stand after SaveOptions. The
            // snapshot is then written back, so the temporary project keeps its earlier options
            // until the panels are saved again, as on Compare.
            Options.DefaultOptions.OptionsFromXml(Core.TempProject.Options.OptionsToXml());
			Core.TempProject.Options.OptionsFromXml(options.OptionsToXml());

			// Writes Options.DefaultOptions to Options.xml; failures are logged, not shown to the
			// user.
			SaveDefaultSettings();
        }

        private void btnDefaults_Click(object sender, EventArgs e)
        {
            Options options = new Options();
			options.OptionsFromXml(Core.TempProject.Options.OptionsToXml());

			// The defaults sit in the project only long enough for the options tab to display
			// them. The next line restores the snapshot, so the project changes only when the tab
			// is saved again.
			Core.TempProject.Options.OptionsFromXml(Options.DefaultOptions.OptionsToXml());
			projectOptions.LoadOptions(false);
            Core.TempProject.Options.OptionsFromXml(options.OptionsToXml());
		}

		private void uiCommandManager1_CommandClick(object sender, CommandEventArgs e)
		{
			// SelsaRenDefaults resets the tab through projectOptions.SetDefault, and MyDefaults
			// behaves exactly like the Defaults button; any other command does nothing.
			if (e.Command == SelsaRenDefaults)
			{
				projectOptions.SetDefault();
				return;
			}

			if (e.Command == MyDefaults)
			{
				btnDefaults_Click(null, null);
				return;
			}
		}

		public static System.Drawing.Image GetImageFromResources(string resource)
		{
			// Returns null when resource is null or the assembly has no manifest resource with
			// that name.
			System.Drawing.Image image = null;

			if (resource != null)
			{
				System.IO.Stream stream =
					Assembly.GetAssembly(typeof(IntegrationCompareControl)).GetManifestResourceStream(resource);

				if (stream != null)
					image = Image.FromStream(stream);
			}

			return image;
		}

		private void uiContextMenu_CommandClick(object sender, CommandEventArgs e)
		{
		}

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
		/// Layout puts the Compare button in a bottom panel and the tabs above it. The Defaults
		/// split button drops down uiContextMenu, whose entries carry the same keys as
		/// SelsaRenDefaults and MyDefaults, the commands that uiCommandManager1_CommandClick
		/// compares against.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tabCompare = new Janus.Windows.UI.Tab.UITab();
			this.tpConnection = new Janus.Windows.UI.Tab.UITabPage();
			this.connectTo2DB = new AxConnectTo2DB();
			this.tpOptions = new Janus.Windows.UI.Tab.UITabPage();
			this.groupBox = new Janus.Windows.EditControls.UIGroupBox();
			this.projectOptions = new ProjectOptions();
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
			this.connectTo2DB.ShowSystemDatabase = true;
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
			this.groupBox.FrameStyle = Janus.Windows.EditControls.FrameStyle.None;
			this.groupBox.Location = new System.Drawing.Point(0, 0);
			this.groupBox.Name = "groupBox";
			this.groupBox.Size = new System.Drawing.Size(696, 247);
			this.groupBox.TabIndex = 1;
			// 
			// projectOptions
			// 
			this.projectOptions.BackColor = System.Drawing.Color.White;
			this.projectOptions.Dock = System.Windows.Forms.DockStyle.Top;
			this.projectOptions.Location = new System.Drawing.Point(0, 0);
			this.projectOptions.MinimumSize = new System.Drawing.Size(483, 306);
			this.projectOptions.Name = "projectOptions";
			this.projectOptions.Options = null;
			this.projectOptions.Size = new System.Drawing.Size(679, 306);
			this.projectOptions.TabIndex = 0;
			// 
			// gbxOptionsBottom
			// 
			this.gbxOptionsBottom.BackColor = System.Drawing.Color.White;
			this.gbxOptionsBottom.Controls.Add(this.btnMyDefaults);
			this.gbxOptionsBottom.Controls.Add(this.btnDefaults);
			this.gbxOptionsBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.gbxOptionsBottom.FrameStyle = Janus.Windows.EditControls.FrameStyle.None;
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
			this.btnDefaults.ButtonStyle = Janus.Windows.EditControls.ButtonStyle.SplitButton;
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
			this.uiContextMenu.CommandClick += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.uiContextMenu_CommandClick);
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
			this.MyDefaults1.DefaultItem = Janus.Windows.UI.InheritableBoolean.True;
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
			this.BackColor = System.Drawing.SystemColors.Control;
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
		#endregion
	}
}
