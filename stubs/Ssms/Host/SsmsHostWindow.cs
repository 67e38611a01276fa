// Stand-in for SQL Server Management Studio (not served): the short host program. Its main window has a
// menu bar with a Tools menu and an Object Explorer listing the servers and databases of its settings
// file; it loads the add-in (OnConnection with ext_cm_AfterStartup, then OnStartupComplete), runs its
// commands from the menus, shows its tool windows as windows and unloads it (OnDisconnection) on close.
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Xml;
using EnvDTE;
using Extensibility;
using Microsoft.SqlServer.Management.UI.VSIntegration;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using SelsaRen.DataDiff.Ssms;

namespace SelsaRen.Stubs.Ssms.Host
{
    public class SsmsHostWindow : Form, IServiceProvider
    {
        /// <summary>The ProgID the add-in is registered under; its commands are named after it.</summary>
        public const string AddInProgId = "SelsaRen.DataDiff.Ssms.SsmsCommandTarget";

        private readonly ObjectExplorerService objectExplorer;

        public SsmsHostWindow(string settingsFile)
        {
            Text = "SQL Server Management Studio (stand-in)";
            Width = 900;
            Height = 600;
            ObjectExplorerTree = new TreeView { Dock = DockStyle.Left, Width = 320, HideSelection = false };
            MenuBar = new MenuStrip();
            ToolsMenu = new ToolStripMenuItem("Tools");
            MenuBar.Items.Add(ToolsMenu);
            Controls.Add(ObjectExplorerTree);
            Controls.Add(MenuBar);
            MainMenuStrip = MenuBar;
            LoadServers(settingsFile);

            objectExplorer = new ObjectExplorerService(ObjectExplorerTree);
            Dte = new HostDte(this, MenuBar);
            Dte.HostCommandBars.MenuBar.AddHostPopup(ToolsMenu, "Tools");
            AddIn = new HostAddIn(AddInProgId);
            ServiceCache.ExtensibilityModel = Dte;
            ServiceCache.ServiceProvider = this;
            ServiceCache.MainShellWindow = this;
        }

        public MenuStrip MenuBar { get; private set; }
        public ToolStripMenuItem ToolsMenu { get; private set; }
        public TreeView ObjectExplorerTree { get; private set; }
        public HostDte Dte { get; private set; }
        public HostAddIn AddIn { get; private set; }
        public SsmsCommandTarget AddInTarget { get; private set; }

        /// <summary>Shows the main window and loads the add-in, as SSMS does at startup.</summary>
        public static SsmsHostWindow Start(string settingsFile)
        {
            SsmsHostWindow window = new SsmsHostWindow(settingsFile);
            window.Show();
            window.LoadAddIn();
            return window;
        }

        private void LoadAddIn()
        {
            AddInTarget = new SsmsCommandTarget();
            AddIn.Object = AddInTarget;
            Array custom = new object[0];
            AddInTarget.OnConnection(Dte, ext_ConnectMode.ext_cm_AfterStartup, AddIn, ref custom);
            AddInTarget.OnStartupComplete(ref custom);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            Array custom = new object[0];
            if (AddInTarget != null)
                AddInTarget.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
            base.OnFormClosed(e);
        }

        object IServiceProvider.GetService(Type serviceType)
        {
            return serviceType == typeof(IObjectExplorerService) ? objectExplorer : null;
        }

        /// <summary>One node a server, under it one node a database, each with its node information.</summary>
        private void LoadServers(string settingsFile)
        {
            XmlDocument settings = new XmlDocument();
            settings.Load(settingsFile);
            foreach (XmlElement server in settings.SelectNodes("/SsmsHost/Server"))
            {
                string name = server.GetAttribute("name");
                SqlConnectionStringBuilder connection = new SqlConnectionStringBuilder { DataSource = name };
                if (server.HasAttribute("login"))
                {
                    connection.UserID = server.GetAttribute("login");
                    connection.Password = server.GetAttribute("password");
                }
                else
                    connection.IntegratedSecurity = true;
                string context = "Server[@Name='" + name.Replace("'", "''") + "']";
                TreeNode serverNode = ObjectExplorerTree.Nodes.Add(name);
                serverNode.Tag = new NodeInformation(context, name, "Server", new SqlConnection(connection.ConnectionString));
                foreach (XmlElement database in server.SelectNodes("Database"))
                {
                    string dbName = database.GetAttribute("name");
                    TreeNode dbNode = serverNode.Nodes.Add(dbName);
                    dbNode.Tag = new NodeInformation(context + "/Database[@Name='" + dbName.Replace("'", "''") + "']", dbName,
                        "Server/Database", new SqlConnection(connection.ConnectionString));
                }
                serverNode.Expand();
            }
        }
    }

    internal static class Program
    {
        /// <summary>SsmsHost.exe [settings file]; without one, ssmshost.xml beside the program.</summary>
        [STAThread]
        private static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            string settings = args.Length > 0 ? args[0] : System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ssmshost.xml");
            Application.Run(SsmsHostWindow.Start(settings));
        }
    }
}
