/*
 * Drives the example compare window through its controls to check how it opens, which source types
 * it offers, how the two sides are swapped and copied, what Compare starts, how saved defaults
 * come back, and what help and logging do. Open builds the window from command-line style
 * arguments and pumps messages once. Window finds its single compare control, and Pair reaches the
 * private connection pair through Ui.Field. Every test runs inside a TempHome scope, and tests
 * that need a database start a server through Sql.Start and dispose of it at the end.
 */
using System;
using System.Text.RegularExpressions;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SelsaRen.Common.UI.Controls;
using SelsaRen.Diff.Engine;
using SelsaRen.Diff.Engine.Db;
using SelsaRen.Diff.Example;
using SelsaRen.Diff.Integration;
using SelsaRen.Diff.Integration.UI.Controls.Compare;
using SelsaRen.Diff.UI;
using SelsaRen.Stubs.SqlServer;
using SelsaRen.Tests.Part004;
using SelsaRen.Tests.Support;
using Xunit;
using DiffOptions = SelsaRen.Diff.Engine.Options.Options;

namespace SelsaRen.Tests.Part002
{
    [Collection("UI")]
    public class DiffCompareTests
    {
        /// <summary>
        /// Show followed by one DoEvents lets the form handle its pending messages before the
        /// caller inspects its controls.
        /// </summary>
        private static Form Open(params string[] args)
        {
            Form form = DiffExample.CreateWindow(args);
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Single throws if the form holds zero or several compare controls, so a changed layout
        /// fails at once.
        /// </summary>
        private static IntegrationCompareControl Window(Form form)
        {
            return form.Controls.OfType<IntegrationCompareControl>().Single();
        }

        /// <summary>
        /// Reads the private field connectTo2DB by name, so renaming that field breaks every test
        /// that uses Pair.
        /// </summary>
        private static AxConnectTo2DB Pair(Form form)
        {
            return Ui.Field<AxConnectTo2DB>(Window(form), "connectTo2DB");
        }

        [Fact]
        public void ExampleOpensTheCompareWindowWithTheGivenDatabase()
        {
            // The four arguments are taken as server, database, login and password, and the
            // assertions show they land in the source side with SQL authentication rather than a
            // trusted connection.
            using (new TempHome())
            using (Form form = Open("127.0.0.1,1433", "Sales", "sa", "StandIn#1"))
            {
                AxConnectToDBDiff source = Pair(form).SourceDataSource;
                Assert.True(source.Visible);
                Assert.Equal(new[] { "127.0.0.1,1433", "Sales", "sa" }, new[] { source.ServerName, source.DatabaseName, source.Login });
                Assert.False(source.TrustedConnection);
                Assert.Equal(DiffDataSourceType.LiveDb, source.DiffSourceType);
            }
        }

        [Fact]
        public void ProSourceTypesAreMarkedAndRefused()
        {
            using (new TempHome())
            using (Form form = Open())
            {
                AxConnectToDBDiff side = Pair(form).DestinationDataSource;
                Janus.Windows.EditControls.UIComboBox types = Ui.Field<Janus.Windows.EditControls.UIComboBox>(side, "cmbSourceType");
                // The expected texts show every source type except Database carrying the Pro
                // marker.
                string[] texts = Enumerable.Range(0, types.Items.Count).Select(i => types.Items[i].Text).ToArray();
                Assert.Equal(new[] { "Backup (Diff Pro)", "Database", "Script Folder (Diff Pro)", "Snapshot (Diff Pro)", "Source Control (Diff Pro)" }, texts);

                // Choosing a Pro-only type must raise exactly one dialog and leave the side on
                // LiveDb, so the selection is refused, not applied.
                var shown = Ui.CloseDialogs(() => types.SelectedValue = DiffDataSourceType.ScriptFolder);
                Assert.EndsWith(" Script folder datasources are supported only in Diff Pro version", Assert.Single(shown));
                Assert.Equal(DiffDataSourceType.LiveDb, side.DiffSourceType);
            }
        }

        [Fact]
        public void CloneCloneBackAndReverse()
        {
            using (SqlServerStandIn server = Sql.Start())
            using (new TempHome())
            using (Form form = Open(server.DataSource, "Sales", "sa", "StandIn#1"))
            {
                AxConnectTo2DB pair = Pair(form);
                // The destination uses another database and login, so each swap or copy shows up
                // in Side's text.
                Window(form).SetDestinationDatabase(DiffSessionEx.Init(server.DataSource, "Inventory", false, "reader", "Reader#1", false));

                // Reverse swaps the two sides without raising any dialog.
                Assert.Empty(Ui.CloseDialogs(Ui.Field<Button>(pair, "btnReverse").PerformClick));
                Assert.Equal("Inventory/reader", Side(pair.SourceDataSource));
                Assert.Equal("Sales/sa", Side(pair.DestinationDataSource));
                // SaveOptions writes the sides into the shared Commons.Tp project, and its
                // database names follow the reversed order.
                pair.SaveOptions();
                Assert.Equal("Inventory", Commons.Tp.Database1.DatabaseInfo.DatabaseName);
                Assert.Equal("Sales", Commons.Tp.Database2.DatabaseInfo.DatabaseName);

                // Clone copies the source onto the destination, so both sides now read
                // Inventory/reader.
                Assert.Empty(Ui.CloseDialogs(Ui.Field<Button>(pair, "btnClone").PerformClick));
                Assert.Equal("Inventory/reader", Side(pair.DestinationDataSource));

                // The destination database is changed first so that CloneBack's copy in the other
                // direction can be told apart: the source becomes master/reader and also takes the
                // server and password.
                pair.DestinationDataSource.DatabaseName = "master";
                Assert.Empty(Ui.CloseDialogs(Ui.Field<Button>(pair, "btnCloneBack").PerformClick));
                Assert.Equal("master/reader", Side(pair.SourceDataSource));
                Assert.Equal(server.DataSource, pair.SourceDataSource.ServerName);
                Assert.Equal("Reader#1", pair.SourceDataSource.Password);

                // Clone also accepts a session object directly, and the source side then takes its
                // database and login.
                Assert.Empty(Ui.CloseDialogs(() => pair.SourceDataSource.Clone(new SelsaRen.Common.Db.CurrentSession(server.DataSource, "Sales", false, "sa", "StandIn#1", false))));
                Assert.Equal("Sales/sa", Side(pair.SourceDataSource));
            }
        }


        /// <summary>
        /// Joins database and login so that each side is checked with one comparison, for example
        /// Inventory/reader.
        /// </summary>
        private static string Side(AxConnectToDBDiff side)
        {
            return side.DatabaseName + "/" + side.Login;
        }

        [Fact]
        public void CompareChecksBothConnectionsAndStartsSelsaRenDiffOnTheProject()
        {
            using (SqlServerStandIn server = Sql.Start())
            using (new TempHome())
            using (Form form = Open(server.DataSource, "Sales", "sa", "StandIn#1"))
            using (StdoutToFile output = new StdoutToFile(Path.GetTempFileName()))
            {
                Window(form).SetDestinationDatabase(DiffSessionEx.Init(server.DataSource, "Inventory", false, "reader", "Reader#1", false));
                Button compare = Ui.Field<Button>(Window(form), "btnCompare");
                // Compare is expected to start the diff program; its output reaches the temporary
                // file because StdoutToFile redirects the standard output that started processes
                // inherit.
                Assert.Empty(Ui.CloseDialogs(compare.PerformClick));

                // WaitFor polls the file for up to 15 seconds until the options line appears,
                // because the started program runs on its own.
                string text = output.WaitFor("Options Comparison");
                Assert.Contains("switches: /gui_no_compwizard /tempproj /logging", text);
                Assert.Contains("Source: LiveDb " + server.DataSource + ", database Sales, login sa", text);
                Assert.Contains("Destination: LiveDb " + server.DataSource + ", database Inventory, login reader", text);
                Assert.Contains("Options Comparison: IgnoreWhiteSpace=true", text);

                // With a wrong destination password, the connection check must fail before
                // anything is started.
                Pair(form).DestinationDataSource.Password = "wrong";
                var shown = Ui.CloseDialogs(compare.PerformClick);
                Assert.Contains(" Connection to destination datasource failed.", Assert.Single(shown));
                // The half-second pause gives a wrongly started program time to write; a single
                // switches line means only the first Compare launched it.
                Thread.Sleep(500);
                Assert.Equal(1, Regex.Matches(File.ReadAllText(output.Path), "switches:").Count);
            }
        }

        [Fact]
        public void MyDefaultsComeBackInANewWindow()
        {
            using (new TempHome())
            {
                using (Form form = Open())
                {
                    IntegrationCompareControl window = Window(form);
                    CheckBox ignoreComments = IgnoreComments(window);
                    // Ignore comments is turned on so that restoring the built-in defaults visibly
                    // turns it off again.
                    ignoreComments.Checked = true;
                    TabControl tabs = Ui.Field<TabControl>(window, "tabCompare");
                    tabs.SelectedTab = tabs.TabPages[1];
                    Application.DoEvents();
                    // My Defaults stores the options with Ignore comments on, and the built-in
                    // defaults command then resets the window; the second window below shows the
                    // stored choice coming back.
                    Ui.Field<Button>(window, "btnMyDefaults").PerformClick();
                    Ui.Field<Janus.Windows.UI.CommandBars.UICommandManager>(window, "uiCommandManager1").OnCommandClick("SelsaRenDefaults");
                    Assert.False(ignoreComments.Checked);
                }
                // Resetting the static DefaultOptions from a fresh Options object means that what
                // MyDefaults restores below cannot come from that static object.
                DiffOptions.DefaultOptions.OptionsFromXml(new DiffOptions().OptionsToXml());
                using (Form form = Open())
                {
                    IntegrationCompareControl window = Window(form);
                    Assert.False(IgnoreComments(window).Checked);
                    Ui.Field<Janus.Windows.UI.CommandBars.UICommandManager>(window, "uiCommandManager1").OnCommandClick("MyDefaults");
                    Assert.True(IgnoreComments(window).Checked);
                }
                // The static defaults are reset again so later tests in this process do not
                // inherit the changed options.
                DiffOptions.DefaultOptions.OptionsFromXml(new DiffOptions().OptionsToXml());
            }
        }

        private static CheckBox IgnoreComments(IntegrationCompareControl window)
        {
            // Walks the private projectOptions control through its groups and options down to its
            // check boxes; Single fails if the Ignore comments text is missing or repeated.
            Control options = Ui.Field<Control>(window, "projectOptions");
            return options.Controls.OfType<AxGroup>().SelectMany(g => g.Controls.OfType<AxOption>())
                .SelectMany(o => o.Controls.OfType<CheckBox>()).Single(c => c.Text == "Ignore comments");
        }

        [Fact]
        public void F1OpensTheTopicsOfWindowPairAndSourceType()
        {
            using (FakeBrowser browser = new FakeBrowser())
            using (new TempHome())
            using (Form form = Open())
            {
                AxConnectTo2DB pair = Pair(form);
                // The window, the pair and one side each raise help in turn, and the expected
                // topics show that the side maps to the same page as the window.
                Control[] asked = { Window(form), pair, pair.DestinationDataSource };
                for (int i = 0; i < asked.Length; i++)
                {
                    Ui.Call(asked[i], "OnHelpRequested", new HelpEventArgs(System.Drawing.Point.Empty));
                    browser.Opened(i + 1);
                }
                // Only file names are compared, so the help location itself does not matter.
                Assert.Equal(new[] { "Choosing_Databases.htm", "Set_up_Data_Sources.htm", "Choosing_Databases.htm" }, browser.Opened(3).Select(Path.GetFileName));
            }
        }

        [Fact]
        public void LogHelperMasksThePasswordAndActivationIsUnactivated()
        {
            using (new TempHome())
            {
                // The password in the connection-string text must be written masked, while the
                // rest of the message stays as it was.
                LogHelper.LogException(new Exception("Login failed: data source=srv;password=Secret#1;initial catalog=Sales"));
                string log = File.ReadAllText(SelsaRen.Common.Logging.Logger.LogFilePath);
                Assert.Contains("data source=srv;password=****;initial catalog=Sales", log);
                Assert.DoesNotContain("Secret#1", log);

                // Both password pairs in one message are masked, whatever their case.
                LogHelper.LogException("Compare failed", new Exception("Password=Upper#3;Initial Catalog=Sales and password=Second#2;initial catalog=Stock"));
                Assert.Contains("password=****;Initial Catalog=Sales and password=****;initial catalog=Stock", File.ReadAllText(SelsaRen.Common.Logging.Logger.LogFilePath));

                // When the warning cannot be written, the trace that says so holds the masked text.
                File.Delete(SelsaRen.Common.Logging.Logger.LogFilePath);
                // A directory in place of the log file makes the next write fail, and the masked
                // text must then reach the trace listeners.
                Directory.CreateDirectory(SelsaRen.Common.Logging.Logger.LogFilePath);
                using (StringWriter trace = new StringWriter())
                using (System.Diagnostics.TextWriterTraceListener listener = new System.Diagnostics.TextWriterTraceListener(trace))
                {
                    System.Diagnostics.Trace.Listeners.Add(listener);
                    LogHelper.LogWarning("retry with password=Other#7");
                    // The listener is removed right after the call so later trace output does not
                    // collect in it.
                    System.Diagnostics.Trace.Listeners.Remove(listener);
                    Assert.Contains("retry with password=****", trace.ToString());
                    Assert.DoesNotContain("Other#7", trace.ToString());
                }

                // The helper returns the same activation manager as Core, and that manager reports
                // that it is not activated.
                Assert.Same(Core.DiffActivationManager, LogHelper.GetActivationManagerInstance());
                Assert.False(LogHelper.GetActivationManagerInstance().IsActivated);
            }
        }
    }
}
