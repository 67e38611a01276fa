/*
 * Exercises the add-in inside the host window shared through SsmsHostFixture: its menus and Object
 * Explorer entries, About, the help and forum pages, the launcher, the compare window and its
 * sides, the exception report, and unloading. Anything touching the host's controls goes through
 * host.Run or host.CloseDialogs so that it executes on the host's UI thread. All tests share one
 * host, so state can carry from one test to the next. The ByName orderer runs them by their letter
 * prefixes, which puts closing the host in H last.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SelsaRen.Common.Misc;
using SelsaRen.Common.UI.Controls;
using SelsaRen.DataDiff.Integration.UI.Controls.Compare;
using SelsaRen.DataDiff.Ssms;
using SelsaRen.Tests.Support;
using Xunit;

namespace SelsaRen.Tests.Part004
{
    /// <summary>The jobs of the add-in, from the start of the SSMS stand-in host program.</summary>
    [Collection("UI")]
    [TestCaseOrderer("SelsaRen.Tests.Part004.ByName", "SelsaRen.Tests")]
    public class SsmsHostTests : IClassFixture<SsmsHostFixture>
    {
        private readonly SsmsHostFixture host;

        public SsmsHostTests(SsmsHostFixture host)
        {
            this.host = host;
        }

        /// <summary>
        /// Finds the top-level menu and its submenu by their visible texts; Single fails if either
        /// is missing or repeated.
        /// </summary>
        private ToolStripMenuItem DataDiffMenu()
        {
            ToolStripMenuItem selsaRen = host.Window.MenuBar.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "SelsaRen");
            return selsaRen.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == "SelsaRen &Data Diff");
        }

        private void ClickMenu(string text)
        {
            DataDiffMenu().DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == text).PerformClick();
        }

        /// <summary>Object Explorer > the database's node > SelsaRen Data Diff > the item.</summary>
        private void ClickDatabaseItem(string database, string item)
        {
            TreeNode node = host.Window.ObjectExplorerTree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == database);
            // The submenu is looked up by item name, not by its text, in the node's own context
            // menu.
            ToolStripMenuItem menu = (ToolStripMenuItem)node.ContextMenuStrip.Items["SelsaRenDataDiff"];
            menu.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == item).PerformClick();
        }

        private static IntegrationCompareControl CompareWindow()
        {
            // Only a visible form counts, so a closed compare window is not found and null is
            // returned; two visible ones make SingleOrDefault throw.
            Form window = Application.OpenForms.Cast<Form>().SingleOrDefault(f => f.Visible && f.Controls.OfType<IntegrationCompareControl>().Any());
            return window == null ? null : window.Controls.OfType<IntegrationCompareControl>().Single();
        }

        [Fact]
        public void A_HostLoadsTheAddInMenuAndObjectExplorer()
        {
            // The texts are copied into an anonymous object on the UI thread, so the assertions
            // can run on the test thread.
            var seen = host.Run(() => new
            {
                Bar = host.Window.MenuBar.Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray(),
                Menu = DataDiffMenu().DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).ToArray(),
                Tree = host.Window.ObjectExplorerTree.Nodes.Cast<TreeNode>()
                    .Select(s => s.Text + ": " + string.Join(", ", s.Nodes.Cast<TreeNode>().Select(d => d.Text))).ToArray()
            });
            Assert.Equal(new[] { "SelsaRen", "Tools" }, seen.Bar);
            Assert.Equal(new[] { "About", "Help", "Support Forum", "Run SelsaRen Data Diff" }, seen.Menu);
            Assert.Equal(new[] { host.Sql.DataSource + ": master, Sales, Inventory" }, seen.Tree);
        }

        [Fact]
        public void B_AboutShowsProductNameAndVersion()
        {
            // The version comes from the add-in's assembly, and only its major and minor numbers
            // are expected in the dialog.
            Version version = typeof(SsmsCommandTarget).Assembly.GetName().Version;
            string about = Assert.Single(host.CloseDialogs(() => ClickMenu("About")));
            Assert.Contains("SelsaRen Data Diff", about);
            Assert.Contains("Version " + version.Major + "." + version.Minor, about);
        }

        [Fact]
        public void C_HelpAndSupportForumOpenTheirPages()
        {
            using (FakeBrowser browser = new FakeBrowser())
            {
                // Both clicks run in one UI-thread call; the returned 0 only satisfies Run's Func.
                host.Run(() => { ClickMenu("Help"); ClickMenu("Support Forum"); return 0; });
                // The opened URLs are sorted with the help page first, so the check does not
                // depend on which click opened its page first.
                Assert.Equal(new[] { "http://www.selsaren.example/help/selsarendatadiff2012/HTML/introduction.htm", ProductHelp.OnlineSupportUrl },
                    browser.Opened(2).OrderByDescending(url => url.Contains("/help/")));
            }
        }

        [Fact]
        public void D_LauncherStartsSelsaRenDataDiffOrNamesTheFolderItLookedIn()
        {
            // The folder of the add-in assembly's local path is where the launcher looks, as the
            // not-found text below confirms.
            string folder = Path.GetDirectoryName(new Uri(typeof(SsmsCommandTarget).Assembly.CodeBase).LocalPath);
            string exe = Path.Combine(folder, "SelsaRenDataDiff.exe");
            using (StdoutToFile output = new StdoutToFile(Path.GetTempFileName()))
            {
                Assert.Empty(host.CloseDialogs(() => ClickMenu("Run SelsaRen Data Diff")));
                Assert.Contains("No project file was given.", output.WaitFor("No project file was given."));
            }

            // Moving the executable away brings up the not-found warning, and the finally block
            // restores it even when the assertion fails.
            File.Move(exe, exe + ".away");
            try
            {
                string warning = Assert.Single(host.CloseDialogs(() => ClickMenu("Run SelsaRen Data Diff")));
                Assert.Contains("could not be found at " + folder + ".", warning);
            }
            finally
            {
                File.Move(exe + ".away", exe);
            }
        }

        [Fact]
        public void E_CompareOnADatabaseOpensTheCompareWindow()
        {
            Assert.Empty(host.CloseDialogs(() => ClickDatabaseItem("Sales", "Compare")));
            Assert.True(host.Run(() => CompareWindow() != null));
        }

        [Fact]
        public void F_SetAsSourceAndDestinationFillThatSideOfTheCompareWindow()
        {
            Assert.Empty(host.CloseDialogs(() => ClickDatabaseItem("Sales", "Set As Source Database")));
            Assert.Empty(host.CloseDialogs(() => ClickDatabaseItem("Inventory", "Set As Destination Database")));
            string[][] sides = host.Run(() =>
            {
                AxConnectTo2Db pair = Ui.Field<AxConnectTo2Db>(CompareWindow(), "connectTo2DB");
                return new[] { pair.SourceDataSource, pair.DestinationDataSource }
                    .Select(s => new[] { s.ServerName, s.DatabaseName, s.Login, s.TrustedConnection.ToString() }).ToArray();
            });
            // Both sides end up with the host connection's login sa and SQL authentication,
            // whichever database was clicked.
            Assert.Equal(new[] { host.Sql.DataSource, "Sales", "sa", "False" }, sides[0]);
            Assert.Equal(new[] { host.Sql.DataSource, "Inventory", "sa", "False" }, sides[1]);
        }

        [Fact]
        public void G_ExceptionReportHoldsTheCollationOfTheSelectedNodesConnection()
        {
            host.Run(() => host.Window.ObjectExplorerTree.SelectedNode = host.Window.ObjectExplorerTree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Sales"));
            string report = Assert.Single(host.CloseDialogs(() => Utils.DisplayExceptionReporter(new InvalidOperationException("Command failed"))));
            Assert.Contains("Command failed", report);
            Assert.Contains("Server collation: SQL_Latin1_General_CP1_CI_AS", report);
            Assert.Contains("Reported Exception;: Command failed", File.ReadAllText(SelsaRen.Common.Logging.Logger.LogFilePath));

            // With the server unreachable the report goes on without collation text, and without the connection string.
            host.Sql.Stop();
            // Clearing the connection pools drops cached connections, so the next report has to
            // reach the stopped server and fail.
            System.Data.SqlClient.SqlConnection.ClearAllPools();
            report = Assert.Single(host.CloseDialogs(() => Utils.DisplayExceptionReporter(new InvalidOperationException("Command failed"))));
            Assert.Contains("Command failed", report);
            // The password from the host settings must not leak into the report through a
            // connection string.
            Assert.DoesNotContain("StandIn#1", report);
        }

        [Fact]
        public void H_ClosingTheHostUnloadsTheAddInAndRemovesItsCommands()
        {
            int[] left = host.Run(() =>
            {
                ToolStripMenuItem menu = DataDiffMenu();
                // The menu is taken before the close so its item count can still be read
                // afterwards.
                host.Window.Close();
                return new[] { host.Window.Dte.HostCommands.Count, menu.DropDownItems.Count };
            });
            Assert.Equal(new[] { 0, 0 }, left);
        }
    }
}
