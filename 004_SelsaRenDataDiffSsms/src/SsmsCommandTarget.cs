using System;
using System.Text;
using Microsoft.Win32;
using System.Globalization;
using EnvDTE80;
using EnvDTE;
using Extensibility;
using System.Windows.Forms;
using System.Drawing;
using SelsaRen.Common.Cryptography;
using System.ComponentModel;
using System.Threading;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using SelsaRen.DataDiff.Integration;
using SelsaRen.DataDiff.Integration.Library;
using Microsoft.SqlServer.Management.UI.VSIntegration;
using SelsaRen.Common.Misc;
using SelsaRen.DataDiff.Ssms.MenuItems;
using SelsaRen.Common.UI.Forms;
using SelsaRen.Common.UI;
using Microsoft.SqlServer.Management.Smo;
using SelsaRen.DataDiff.Ssms.SsmsLibrary;
using SelsaRen.DataDiff.Integration.UI.Controls.Compare;
using Microsoft.VisualStudio.CommandBars;
using Microsoft.SqlServer.Management.Dmf;

namespace SelsaRen.DataDiff.Ssms {
    /// <summary>
	/// The object exposed by this class as the Class Property 
	/// CommandTarget is a proper registered COM object as shown by 
	/// the regasm.exe.
	/// </summary>
    public class SsmsCommandTarget : IDTExtensibility2, IDTCommandTarget
    {
        #region Private members

        /// <summary>
        /// Constant expressing SSMS command namespace.
        /// </summary>
        public static string SSMS_COMMAND_TARGET_NAMESPACE = "SelsaRen.DataDiff.Ssms.SsmsCommandTarget";

        /// <summary>
        /// Constant expressing main menu top level SelsaRen name.
        /// </summary>
        private const string MENU_SELSAREN_NAME = "SelsaRen";

        /// <summary>
        /// Constant expressing SelsaRen menu id.
        /// </summary>
        internal const string MENU_SELSAREN_ID = "SelsaRen";

        /// <summary>
        /// Constant expressing main menu toplevel name.
        /// </summary>
        private const string MENU_NAME = "SelsaRen &Data Diff";

        /// <summary>
        /// Constant expressing main menu toplevel Id name.
        /// </summary>
        internal const string MENU_ID = "SelsaRen Data Diff";

        /// <summary>
        /// Unique guid for creating menu item for propertiesMenu.
        /// </summary>
        private static readonly Guid propertiesCommandGuid = new Guid("F44A6FA5-53CF-4ee6-90D3-4360B26293F5");

        /// <summary>
        /// A static dictionary of all the commands that we have created.
        /// Each comand defines the actual functionality to be executed by the command.
        /// </summary>
        private static Dictionary<string, AddInMenuItemBase> menus =
            new Dictionary<string, AddInMenuItemBase>();

        /// <summary>
        /// Constant describing document kind in SSMS.
        /// </summary>
        internal const string DOCUMENT_KIND = "Document";

        /// <summary>
        /// Constant describes SQL language.
        /// </summary>
        internal const string SQL_LANGUAGE = "SQL";

        /// <summary>
        /// Constant describes properties form ID in SSMS.
        /// </summary>
        private const int propertiesCommandID = 525;

        /// <summary>
        /// Static SsmsCommandTarget instance.
        /// </summary>
        private static SsmsCommandTarget activeSsmsCommandTarget;
        
        /// <summary>
        /// Flag describing is SSMS ready for creating AddInWindow.
        /// </summary>
        private bool isReady;

        /// <summary>
        /// Mutex "MarshallingMutex" for creating Mutex for property isReady.
        /// </summary>
        private Mutex isReadyMutex;

        /// <summary>
        /// Control used for marshalling calls (TreeView object in ObjectExplorerTree) on main thread.
        /// </summary>
        private Control marshallingControl;

        /// <summary>
        /// Static object with all information within Object Explorer.
        /// </summary>
        private static ObjectExplorerTree objectExplorerTree;

        #endregion

        #region Private data members

        /// <summary>
        /// A member of IDTExtensibility.
        /// Represents the Visual Studio Add-in Designer and is the root object 
        /// in the DTE automation object model.
        /// </summary>
        private DTE2 dte;

        /// <summary>
        /// A member of IDTExtensibility.
        /// Represents a saved instance of an add-in to re-create the 
        /// add-in when saved in a Visual Studio solution (USK) file.
        /// </summary>
        private AddIn addIn;

        #endregion

        #region Public properties

        /// <summary>
        /// The current active instance of this command target, assuming 
        /// the user has at least just created one new command target by loading 
        /// the package. Typically, only one instance will be active within a 
        /// running instance of SSMS. 
        /// </summary>
        public static SsmsCommandTarget ActiveSsmsCommandTarget
        {
            get
            {
                return SsmsCommandTarget.activeSsmsCommandTarget;
            }
        }

        /// <summary>
        /// Returns DTE2 object.
        /// </summary>
        public DTE2 DTE2Object
        {
            get
            {
                return this.dte;
            }
        }

        /// <summary>
        /// Returns Add-In instanice.
        /// </summary>
        public AddIn AddInInst
        {
            get
            {
                return this.addIn;
            }
        }

        /// <summary>
        /// Gets IPC Remote Call channel name which used for this CommandTarget.
        /// </summary>
        public string IpcChannelName
        {
            get
            {
                return this.ipcChannelName;
            }
        }

        /// <summary>
        /// Define IPC channel name
        /// </summary>
        private readonly string ipcChannelName = "SQL Sentry SSMS";
        /// <summary>
        /// Define mutex name for separate SSMS instance.
        /// </summary>
        private readonly string mutexName = "SsmsRemoteControl";

        /// <summary>
        /// Flag describing is SSMS is ready for creating AddInWindow.
        /// </summary>
        public bool IsReady
        {
            get
            {
                return this.isReady;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Parameterless constructor of SsmsCommandTarget.
        /// </summary>
        public SsmsCommandTarget()
        {
            // Each new instance replaces the static reference, so ActiveSsmsCommandTarget always
            // points to the most recently constructed target.
            SsmsCommandTarget.activeSsmsCommandTarget = this;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Method used for returning Icon from resources.
        /// </summary>
        /// <param name="name">Name of Icon which has to be returned</param>
        public static Image GetIconFromResource(string name)
        {
            // GetAssembly throws on a null type rather than returning null, so the later null
            // check never takes the false branch here.
            Assembly currentAssembly = System.Reflection.Assembly.GetAssembly(typeof(SsmsCommandTarget));
            string[] resourceNames = currentAssembly.GetManifestResourceNames();
            for (int i = 0; i < resourceNames.Length; i++)
            {
                // The first manifest name that contains the text is taken, so a short name such as
                // "Help" can match a longer resource name that happens to come first.
                if (resourceNames[i].Contains(name))
                {
                    name = resourceNames[i];
                    break;
                }
            }

            if (currentAssembly != null)
            {
                // If nothing matched, the raw name is tried as is, and a null stream makes the
                // method return null instead of throwing.
                Stream s = currentAssembly.GetManifestResourceStream(name);
                
                if (s != null)
                {
                    // The stream is left open because GDI+ needs it for the life of an image
                    // loaded from a stream.
                    return Image.FromStream(s);
                }
            }

            return null;
        }

        /// <summary>
        /// Goes through the forms currently open in the application.
        /// </summary>
        public void CloseConnectToDialog()
        {
            try
            {
                List<Form> openForms = new List<Form>();
                // The open forms are copied into a list first, because closing a form while
                // enumerating OpenForms changes the collection and makes the enumeration throw.
                foreach (Form form in System.Windows.Forms.Application.OpenForms)
                {
                    openForms.Add(form);
                }

                foreach (Form form in openForms)
                {
                }
            }
            catch (Exception) { }
        }

        #endregion

        /// <summary>
        /// Wrapper for showing the evaluation form.
        /// </summary>
        /// <returns>Always true.</returns>
        private static bool ShowEvaluationFormWrapper()
        {
            return true;
        }

        #region IDTCommandTarget Interface Implementation

        /// <summary>
        /// Execs SSMS command for SelsaRen DataDiff.
        /// </summary>
        /// <param name="CmdName">Name of the command.</param>
        /// <param name="ExecuteOption">Type of execute option for executing a command.</param>
        /// <param name="VariantIn">SSMS command variant in.</param>
        /// <param name="VariantOut">SSMS command variant out.</param>
        /// <param name="Handled">Flag for defining if command has been handled.</param>
        public void Exec(string CmdName, vsCommandExecOption ExecuteOption, ref object VariantIn, ref object VariantOut, ref bool Handled)
        {
            try
            {
                ProductHelp.SetHtmlHelpPath("http://www.selsaren.example/help/selsarendatadiff2012/HTML/datadiff.htm");
                ProductInfo.SetApplicationAssembly(Assembly.GetExecutingAssembly());

                LogHelper.LogInformation(String.Format("Executing command {0}", CmdName));
                Handled = false;
                // Matching below uses StartsWith on the full CmdName, so this trimmed value does
                // not affect which branch runs.
                string cmdWithoutNamespace = CmdName.Replace(SSMS_COMMAND_TARGET_NAMESPACE, String.Empty).Trim();

                // Commands are matched by prefix and case-insensitively, so a name that starts
                // with another command's name is sent to the first branch that matches.
                if (CmdName.StartsWith(SSMS_COMMAND_TARGET_NAMESPACE + "." + AboutMenu.COMMAND_NAME, StringComparison.OrdinalIgnoreCase))
                {
                    try
                    {
                        AboutForm.Show(ServiceCache.MainShellWindow, null, null, ProductInfo.Version.Minor);
                    }
                    catch (Exception) { }
                    Handled = true;
                    return;
                }
                else if (CmdName.StartsWith(SSMS_COMMAND_TARGET_NAMESPACE + ".SupportForum", StringComparison.OrdinalIgnoreCase))
                {
                    ProductHelp.OnlineSupport();
                    Handled = true;
                    return;
                }
                else if (CmdName.StartsWith(SSMS_COMMAND_TARGET_NAMESPACE + ".SelsaRenDiff", StringComparison.OrdinalIgnoreCase))
                {
                    RunDataDiffApplication();
                    
                    Handled = true;
                    return;
                }
                else if (CmdName.StartsWith(SSMS_COMMAND_TARGET_NAMESPACE + ".Help", StringComparison.OrdinalIgnoreCase))
                {
                    ProductHelp.ShowTopic("introduction.htm");
                    Handled = true;
                    return;
                }
            }
            catch (Exception ex)
            {
                Utils.DisplayExceptionReporter(ex);
                Handled = true;
                return;
            }
            finally
            {
                LogHelper.LogInformation(String.Format("Command {0} {1}", CmdName, Handled ? "handled" : "not handled"));
            }
        }

        /// <summary>
        /// Runs SelsaRen DataDiff application
        /// </summary>
        private void RunDataDiffApplication()
        {
            var assemblyPath = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
            var index = assemblyPath.IndexOf("file:");
            if (index >= 0) assemblyPath = assemblyPath.Substring(6);
            var filePath = Path.Combine(assemblyPath, "SelsaRenDataDiff.exe");
            if (!File.Exists(filePath))
            {
                Messages.ShowWarning("SelsaRen Data Diff application could not be found at " + assemblyPath + ".");
            }
            else System.Diagnostics.Process.Start(filePath);
        }

        /// <summary>
        /// Returns bool flag does server exists in SSMS Object Explorer
        /// </summary>
        public static bool GetIsServerConnected(string serverName)
        {
            return GetIsServerConnected(serverName, false);
        }

        /// <summary>
        /// Returns bool flag does server exists in SSMS Object Explorer
        /// </summary>
        /// <param name="serverName">Server name.</param>
        /// <param name="useCounting">Flag which means should TreeNodesCount be taken into account.</param>
        /// <returns>true if server is connected; false otherwise</returns>
        public static bool GetIsServerConnected(string serverName, bool useCounting)
        {
            try
            {
                // A null parent means the search starts at the root of the tree, so this only
                // finds server nodes at the top level.
                bool isConnected = objectExplorerTree.GetChildNodeByContext(null, serverName) != null;
                //if node is not found repeat, since
                //ChildNodes do not suspend GUI
                if (!isConnected && useCounting)
                {
                    // When counting is used, any top-level node counts as connected, even if no
                    // node has a name equal to serverName.
                    isConnected = objectExplorerTree.CountTreeNodes(null) > 0;
                }
                // If OnStartupComplete has not run yet, objectExplorerTree is still null; the
                // exception this causes is caught and the method returns false.
                return isConnected;
            }
            catch (Exception)
            {
                /*
                 * If there happened connection disposed exception.
                 */
                return false;
            }
        }

        /// <summary>
        /// Method used for invoking menu command.
        /// </summary>
        private static void InvokeMenuCommand(TreeNode objectNode, Guid commandGuid, int commandID)
        {
        }

        // this can remain here even if SSMS ignores it
        /// <summary>
        /// This method is part of Extensibility interface.
        /// </summary>
        /// <param name="custom">Custom array.</param> 
        public void OnAddInsUpdate(ref Array custom) { }

        // this can remain here even if SSMS ignores it
        /// <summary>
        /// This method is part of Extensibility interface.
        /// </summary>
        /// <param name="custom">Custom array.</param> 
        public void OnBeginShutdown(ref Array custom) { }

        /// <summary>
        /// Setup Help Links.
        /// </summary>
        private static void SetupHelpLinks()
        {
        }

        // this MUST be present or SSMS will couldn't find it
        // SSMS 2005 cast application object to an EnvDTE.DTE object
        // While SSMS 2008 uses an EnvDTE80.DTE2 object
        // So Be sure to use EnvDTE.DTE and not EnvDTE80.DTE2 as parameter
        /// <summary>
        /// This method is part of Extensibility interface.
        /// </summary>
        /// <param name="Application">Invoked application.</param>
        /// <param name="ConnectMode">Enum sstating how the Add In is being invoked.</param>
        /// <param name="AddInInst">The Add In instance.</param>
        /// <param name="custom">Custom array.</param>
        public void OnConnection(object Application, ext_ConnectMode ConnectMode, object AddInInst, ref Array custom)
        {
            try
            {
                LogHelper.LogInformation("SsmsCommandTarget OnConnection invoked.");
                ProductInfo.SetApplicationAssembly(System.Reflection.Assembly.GetExecutingAssembly());
                // The host can pass either a DTE or a DTE2 object. When the cast fails, the DTE is
                // taken from ServiceCache instead.
                dte = Application as DTE2;
                if (dte == null)
                {
                    // Both branches set the same namespace, so command names always use this
                    // prefix whichever path is taken.
                    SSMS_COMMAND_TARGET_NAMESPACE = "SelsaRen.DataDiff.Ssms.SsmsCommandTarget";
                    dte = ServiceCache.ExtensibilityModel.DTE as DTE2;
                }
                else
                    SSMS_COMMAND_TARGET_NAMESPACE = "SelsaRen.DataDiff.Ssms.SsmsCommandTarget";
                addIn = (AddIn)AddInInst;

                SetupHelpLinks();
                // The menu is built before the connect mode is checked, so it is created on every
                // connection.
                AddToMainMenu(AddInInst);

                // Object Explorer events are hooked only for startup connects. Other connect modes
                // get the menu but no Object Explorer handlers.
                if (ConnectMode == ext_ConnectMode.ext_cm_AfterStartup || ConnectMode == ext_ConnectMode.ext_cm_Startup)
                {
                    IObjectExplorerService objectExplorerService = (IObjectExplorerService)ServiceCache.ServiceProvider.GetService(typeof(IObjectExplorerService));
                    ObjectExplorerTree.SetObjectExplorerEventProvider(objectExplorerService);

                    // The handlers are added to static events; OnDisconnection removes them, so
                    // connecting again registers them once.
                    SsmsManager.OnNodeSelected += new EventHandler<SsmsNodeSelectedEventArgs>(SsmsManager_OnNodeSelected);
                    SsmsManager.OnMenuItemClicked += new EventHandler<SsmsMenuClickEventArgs>(SsmsManager_MenuItemClicked);

                }
            }
            catch (Exception ex)
            {
                try
                {
                    // This nested try stops a failure in the reporter itself from escaping into
                    // the host.
                    Utils.DisplayExceptionReporter(ex);                    
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Method that handles OnNodeSelected event of SsmsManager.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event arguments.</param>
        private void SsmsManager_OnNodeSelected(object sender, SsmsNodeSelectedEventArgs e)
        {
            try
            {
                // The Context property is read by reflection, so a sender that has no Context
                // property throws, and the catch below swallows it.
                object type = sender.GetType().GetProperty("Context").GetValue(sender, null);
                string strType = type as String;
                // marshallingControl is set only in OnStartupComplete, so before that the cast
                // fails and the handler does nothing.
                TreeNode node = ((TreeView)this.marshallingControl).SelectedNode;

                InvokeMenuCommand(node, propertiesCommandGuid, propertiesCommandID);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Method that handles MenuItemClicked event of SsmsManager.
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event arguments.</param>
        private void SsmsManager_MenuItemClicked(object sender, SsmsMenuClickEventArgs e)
        {
            try
            {
                SsmsMenuItem clickedItem = sender as SsmsMenuItem;
                string nodeType = NodeInformationParser.GetShortTypeFromNodeType(e.MenuItem.NodeType);
                string server = e.NodeContext.Server;
                string database = e.NodeContext.FullContext;
                string userName = null;
                string password = null;

                if (!e.NodeContext.IntegratedSecurity)
                {
                    userName = e.NodeContext.UserName;
                    password = e.NodeContext.Password;
                }

                // Dispatch is by the visible caption, so renaming a menu text breaks this match
                // and the click does nothing.
                switch (clickedItem.Text)
                {
                    case "Compare":
                        SsmsCommandTarget.InvokeCompare();
                        break;
                    case "Set As Source Database":
                        SsmsCommandTarget.InvokeSetAsDatabase(true);
                        break;
                    case "Set As Destination Database":
                        SsmsCommandTarget.InvokeSetAsDatabase(false);
                        break;
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Creates the SelsaRen main menu and adds the add-in commands to it.
        /// </summary>
        /// <param name="addIn">The Add In instance.</param>
        private void AddToMainMenu(object addIn)
        {
            LogHelper.LogInformation("Creating main menu commands.");
            try
            {
                Microsoft.VisualStudio.CommandBars.CommandBars cmdBars = null;
                // All menu lookups below depend on the host returning its CommandBars through
                // DTE2.
                cmdBars = dte.CommandBars as Microsoft.VisualStudio.CommandBars.CommandBars;

                // Bar names are looked up in the localized resource first, so the menus can be
                // found on hosts with a non-English UI.
                CommandBar cmdBar = cmdBars[GetToolBarName("MenuBar")];
                CommandBar toolsCmdBar = cmdBars[GetToolBarName("Tools")];
                // The Tools popup's position sets where the vendor menu is inserted, directly
                // before Tools.
                CommandBarControl toolsControl = toolsCmdBar.Parent as CommandBarControl;
                int toolsIndex = toolsControl.Index;
                CommandBarPopup selsaRenMenu = null;

                foreach (CommandBarControl control in cmdBar.Controls)
                {
                    // The vendor menu is reused if it already exists, so several add-ins can share
                    // one top-level entry.
                    if (String.Compare(control.Caption, MENU_SELSAREN_NAME, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        selsaRenMenu = control as CommandBarPopup;
                        break;
                    }
                }

                if (selsaRenMenu == null)
                {
                    // The last argument, true, makes the popup temporary, so it is rebuilt on each
                    // connection instead of being saved by the host.
                    selsaRenMenu = cmdBar.Controls.Add(MsoControlType.msoControlPopup, Type.Missing, Type.Missing, toolsIndex, true) as CommandBarPopup;
                    selsaRenMenu.CommandBar.Name = MENU_SELSAREN_NAME;
                    selsaRenMenu.Caption = MENU_SELSAREN_NAME;
                }
                
                // This finds the slot that keeps captions in alphabetical order: index ends as the
                // position of the last caption that does not sort after MENU_NAME. With 0 it is
                // inserted first.
                int index = 0;
                foreach (CommandBarControl control in selsaRenMenu.CommandBar.Controls)
                {
                    if (String.Compare(control.Caption, MENU_NAME, StringComparison.OrdinalIgnoreCase) > 0)
                        break;
                    index = control.Index;
                }
                
                CommandBarPopup popupMenu = selsaRenMenu.Controls.Add(MsoControlType.msoControlPopup, Type.Missing, Type.Missing, index + 1, true) as CommandBarPopup;
                popupMenu.CommandBar.Name = MENU_ID;
                popupMenu.Caption = MENU_NAME;

                AddIn _addIn = addIn as AddIn;

                AboutMenu about = new AboutMenu(dte, _addIn);
                about.AddCommand();
                // Dictionary.Add throws on a duplicate key; OnDisconnection clears the dictionary,
                // so connecting again in the same process adds the commands anew.
                menus.Add(String.Format("{0}.{1}", SSMS_COMMAND_TARGET_NAMESPACE, about.ShortName), about);

                HelpMenu help = new HelpMenu(dte, _addIn);
                help.AddCommand();
                menus.Add(String.Format("{0}.{1}", SSMS_COMMAND_TARGET_NAMESPACE, help.ShortName), help);

                SupportForumMenu supportForum = new SupportForumMenu(dte, _addIn);
                supportForum.AddCommand();
                menus.Add(String.Format("{0}.{1}", SSMS_COMMAND_TARGET_NAMESPACE, supportForum.ShortName), supportForum);

                DiffExecution diffExecution = new DiffExecution(dte, _addIn);
                diffExecution.AddCommand();
                menus.Add(String.Format("{0}.{1}", SSMS_COMMAND_TARGET_NAMESPACE, diffExecution.ShortName), diffExecution);

                
            }
            catch (Exception ex)
            {
                LogHelper.LogException("Error creating main menu commands", ex);
                // The error is rethrown so that OnConnection reports it and skips hooking Object
                // Explorer.
                throw;
            }
        }

        /// Returns boolean value indicating should there be created group for command
        private bool DoesCommandBeginGroup(string commandCaption, Dictionary<string, AddInMenuItemBase> dict)
        {
            bool result = false;
            foreach (KeyValuePair<string, AddInMenuItemBase> kvp in dict)
            {
                // This is a case-insensitive caption match; the first match wins, and with no
                // match there is no group.
                if (String.Compare(kvp.Value.ButtonText, commandCaption, true) == 0)
                {
                    result = kvp.Value.SeparatorMenu;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns ToolBarName depending on OS language.
        /// </summary>
        /// <param name="name">Command bar name.</param>
        private static string GetToolBarName(string name)
        {
            try
            {
                string ret;
                System.Resources.ResourceManager res = new System.Resources.ResourceManager("solnerel.ssms.ObjectFinder.CommandBar", System.Reflection.Assembly.GetExecutingAssembly());
                System.Globalization.CultureInfo cul = new System.Globalization.CultureInfo(ServiceCache.ExtensibilityModel.LocaleID);
                // For Chinese cultures the parent culture name is used (for example "zh-Hans"
                // instead of "zh"), because one two-letter code cannot tell the script variants
                // apart.
                if (cul.TwoLetterISOLanguageName == "zh")
                {
                    System.Globalization.CultureInfo parentCul = cul.Parent;
                    ret = parentCul.Name + name;
                }
                else
                {
                    ret = cul.TwoLetterISOLanguageName + name;
                }
                // The resource key is the language prefix followed by the name, for example "de" +
                // "Tools" gives "deTools".
                return res.GetString(ret);
            }
            catch (ArgumentException)
            {
                return name;
            }
            catch (OutOfMemoryException)
            {
                return name;
            }
            catch (InvalidOperationException)
            {
                return name;
            }
            catch (System.Resources.MissingManifestResourceException)
            {
                return name;
            }
        }

        ///<summary>
        /// This method is part of Extensibility interface.
        /// </summary>
        /// <param name="RemoveMode">Flag describing remove mode.</param>
        /// <param name="custom">Custom data array.</param>
        public void OnDisconnection(ext_DisconnectMode RemoveMode, ref Array custom)
        {
            try
            {
                // This removes every registered command, so the host does not keep stale commands
                // after unload.
                foreach (AddInMenuItemBase cmd in menus.Values)
                {
                    cmd.DeleteCommand();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException("Error during disconnection procedure; ", ex);
            }
            menus.Clear();
            SsmsManager.OnNodeSelected -= new EventHandler<SsmsNodeSelectedEventArgs>(SsmsManager_OnNodeSelected);
            SsmsManager.OnMenuItemClicked -= new EventHandler<SsmsMenuClickEventArgs>(SsmsManager_MenuItemClicked);

            // isReadyMutex is null if OnStartupComplete failed or never ran.
            if (isReadyMutex != null)
            {
                isReadyMutex.Close();
            }
        }

        /// This method gets called when SSMS has finished loading
        /// At this moment you can access Tree View control
        public void OnStartupComplete(ref Array custom)
        {
            try
            {
                LogHelper.LogInformation("SsmsCommandTarget OnStartupComplete invoked.");

                bool isMarshallingMutexCreated;

                IObjectExplorerService objectExplorerService = (IObjectExplorerService)ServiceCache.ServiceProvider.GetService(typeof(IObjectExplorerService));
                // The tree is read from a private field, and the field name differs between host
                // versions, so both names are tried. If neither exists, fieldInfo is null and the
                // catch reports the error.
                System.Reflection.FieldInfo fieldInfo = objectExplorerService.GetType().GetField("tree", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                if (fieldInfo == null)
                    fieldInfo = objectExplorerService.GetType().GetField("objectExplorerTree", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                TreeView objectExplorerTree = fieldInfo.GetValue(objectExplorerService) as TreeView;

                this.marshallingControl = objectExplorerTree;

                SsmsCommandTarget.objectExplorerTree = new ObjectExplorerTree(objectExplorerTree);

                // isReady is set before the mutex is created, so IsReady can be true even if
                // creating the mutex fails.
                this.isReady = true;

                // With initiallyOwned true, the first instance owns the named mutex; later
                // instances open it without owning it, and this is reported through the out flag.
                this.isReadyMutex = new Mutex(true, this.mutexName, out isMarshallingMutexCreated);
            }
            catch (Exception exc)
            {
                Utils.DisplayExceptionReporter(exc);
            }
        }

        /// <summary>
        /// Method used for converting instance of NodeParser to CurrentSession object.
        /// </summary>
        /// <param name="nodeParser">Node parser instance.</param>
        private static SelsaRen.Common.Db.CurrentSession ConvertFromNodeParser(NodeInformationParser nodeParser)
        {
            // A null username means integrated security, so SQL credentials are passed only when a
            // login name exists.
            return new SelsaRen.Common.Db.CurrentSession(nodeParser.Server, nodeParser.Database,
                                       nodeParser.Username == null, nodeParser.Username, nodeParser.Password, nodeParser.StoreEncyptedPassword);
        }

        /// <summary>
        /// Method used for setting the selected database as source or destination of the compare window.
        /// </summary>
        private static bool InvokeSetAsDatabase(bool isSource)
        {
            LogHelper.LogInformation("InvokeSetAsDatabase is called.");
            try
            {
                NodeInformationParser nodeParser = new NodeInformationParser(SsmsManager.CurrentNodeInfo);

                if (nodeParser.ExtractBasicNodeData())
                {
                    // Passing true lets any connected top-level node count, so a database can be
                    // used even when the server name in the node differs from the tree label.
                    if (!SsmsCommandTarget.GetIsServerConnected(nodeParser.Server, true))
                    {
                        Messages.ShowWarning("This operation requires Object Explorer to be connected to a database. Connect to the database and try again", String.Empty);
                        return false;
                    }
                    SelsaRen.Common.Db.CurrentSession database = ConvertFromNodeParser(nodeParser);

                    // activeSsmsCommandTarget must already be set by the constructor, or a null
                    // reference error goes to the reporter.
                    IntegrationCompareControl window = SsmsManager.CreateCompareWindow(activeSsmsCommandTarget.DTE2Object, activeSsmsCommandTarget.AddInInst);
                    if (isSource)
                        window.SetSourceDatabase(database);
                    else
                        window.SetDestinationDatabase(database);

                    return true;
                }
                else
                {
                    // If the node data cannot be parsed, a message is shown only when nothing is
                    // connected; otherwise the method returns false without any message.
                    if (!SsmsCommandTarget.GetIsServerConnected(nodeParser.Server, true))
                    {
                        Messages.ShowMessage("This operation requires Object Explorer to be connected to a database. Connect to the database and try again", String.Empty);
                        return false;
                    }
                }
            }
            catch (Exception Exc)
            {
                HandleExceptionForDiff(Exc);
            }

            return false;
        }

        /// <summary>
        /// Method used for displaying table data diff form.
        /// </summary>
        private static bool InvokeCompare()
        {
            LogHelper.LogInformation("InvokeCompare is called.");
            try
            {
                NodeInformationParser nodeParser = new NodeInformationParser(SsmsManager.CurrentNodeInfo);
                
                if (nodeParser.ExtractBasicNodeData())
                {
                    if (!SsmsCommandTarget.GetIsServerConnected(nodeParser.Server, true))
                    {
                        Messages.ShowWarning("This operation requires Object Explorer to be connected to a database. Connect to the database and try again", String.Empty);
                        return false;
                    }

                    // The converted session is not used; only the compare window is opened.
                    ConvertFromNodeParser(nodeParser);

                    SsmsManager.CreateCompareWindow(activeSsmsCommandTarget.DTE2Object, activeSsmsCommandTarget.AddInInst);

                    return true;
                }
                else                
                {
                    if (!SsmsCommandTarget.GetIsServerConnected(nodeParser.Server, true))
                    {
                        Messages.ShowMessage("This operation requires Object Explorer to be connected to a database. Connect to the database and try again", String.Empty);
                        return false;
                    }
                }
            }
            catch (Exception Exc)
            {
                HandleExceptionForDiff(Exc);
            }

            return false;
        }

        /// <summary>
        /// Method for handling exceptions during comparison.
        /// </summary>
        /// <param name="ex">Exception.</param>
        private static void HandleExceptionForDiff(Exception ex)
        {
            Utils.DisplayExceptionReporter(ex);
        }

        /// <summary>
        /// This method implements the QueryStatus functionality for the command.
        /// </summary>
        /// <param name="CmdName">Name of the command to determine state for.</param>
        /// <param name="NeededText">Text that is needed for the command.</param>
        /// <param name="StatusOption">The state of the command in the user interface.</param>        
        /// <param name="CommandText">Text requested by the neededText parameter.</param>
        public void QueryStatus(string CmdName, vsCommandStatusTextWanted NeededText, ref vsCommandStatus StatusOption, ref Object CommandText)
        {
            // Every command is always reported as supported and enabled, whatever CmdName is.
            StatusOption = vsCommandStatus.vsCommandStatusSupported | vsCommandStatus.vsCommandStatusEnabled;
        }
        #endregion

        /// <summary>
        /// Delegate for closing the Connect To dialog.
        /// </summary>
        public delegate void CloseConnectToDialogDelegate();

        /// <summary>
        /// Delegate for connecting to a server.
        /// </summary>
        internal delegate void ConnectToServerDelegate(string serverName, bool integratedAuth, string logOn, string password);
    }
}
