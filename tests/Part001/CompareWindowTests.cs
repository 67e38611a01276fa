/*
 * Checks the compare window and its two-sided connection control, each hosted in a form. The tests
 * cover the layout of tabs and options and how Reverse, Clone and CloneBack swap or copy settings
 * between the sides, including backup sources. They also cover saving option defaults in one
 * window and restoring them in a new one, the help pages opened on F1, and masking of passwords
 * written to the log. Fill, Option and Descendants set up the sides and find option checkboxes at
 * any depth.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SelsaRen.Common.Db;
using SelsaRen.Common.Logging;
using SelsaRen.Common.UI.Controls;
using SelsaRen.DataDiff.Integration;
using SelsaRen.DataDiff.Integration.UI.Controls.Compare;
using SelsaRen.Tests.Support;
using Xunit;

namespace SelsaRen.Tests.Part001
{
    [Collection("UI")]
    public class CompareWindowTests
    {
        [Fact]
        public void WindowOpensWithBothSidesOptionsAndCompare()
        {
            using (new TempHome())
            using (Form form = Ui.Host(new IntegrationCompareControl()))
            {
                IntegrationCompareControl control = (IntegrationCompareControl)form.Controls[0];
                AxConnectTo2Db pair = Ui.Field<AxConnectTo2Db>(control, "connectTo2DB");
                // The two sides are separate controls, so changes to one must not show on the
                // other.
                Assert.NotSame(pair.SourceDataSource, pair.DestinationDataSource);
                Assert.True(pair.SourceDataSource.Visible && pair.DestinationDataSource.Visible);
                TabControl tabs = Ui.Field<TabControl>(control, "tabCompare");
                Assert.Equal(new[] { "Connection", "Options" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
                Assert.Equal("Compare", Ui.Field<Button>(control, "btnCompare").Text);
                AxGroup group = Ui.Field<Control>(control, "projectOptions").Controls.OfType<AxGroup>().First();
                // The group's single label must end at or above the top of its highest option, so
                // it never overlaps them.
                Assert.True(group.Controls.OfType<Label>().Single().Bottom <= group.Controls.OfType<AxOption>().Min(o => o.Top));
            }
        }

        /// <summary>
        /// Sets a side to SQL login with a password built from the login, e.g. "ann" gives "ann#1".
        /// A later assert can then tell that the password moved together with its login.
        /// </summary>
        private static void Fill(AxConnectToDB side, string server, string database, string login)
        {
            side.ServerName = server;
            side.TrustedConnection = false;
            side.Login = login;
            side.Password = login + "#1";
            side.DatabaseName = database;
        }

        [Fact]
        public void CloneAndReverseCopyOrSwapTheDatabaseSides()
        {
            using (Form form = Ui.Host(new AxConnectTo2Db()))
            {
                AxConnectTo2Db pair = (AxConnectTo2Db)form.Controls[0];
                AxConnectToDB source = pair.SourceDataSource, destination = pair.DestinationDataSource;
                Fill(source, "alpha", "Sales", "ann");
                Fill(destination, "beta", "Inventory", "bob");
                // The timeout is set only on the source, so after Reverse a destination value of
                // 30 proves it moved across.
                source.ExecutionTimeout = 30;

                // Reverse swaps the sides: the source takes beta/Inventory/bob/bob#1 and the
                // destination alpha/Sales/ann/ann#1.
                Ui.Field<Button>(pair, "btnReverse").PerformClick();
                Assert.Equal(new[] { "beta", "Inventory", "bob", "bob#1" }, new[] { source.ServerName, source.DatabaseName, source.Login, source.Password });
                Assert.Equal(new[] { "alpha", "Sales", "ann", "ann#1" }, new[] { destination.ServerName, destination.DatabaseName, destination.Login, destination.Password });
                Assert.Equal(30, destination.ExecutionTimeout);

                // Clone copies the source, which now holds beta/Inventory, onto the destination,
                // timeout included.
                Ui.Field<Button>(pair, "btnClone").PerformClick();
                Assert.Equal("beta", destination.ServerName);
                Assert.Equal("Inventory", destination.DatabaseName);
                Assert.Equal(source.ExecutionTimeout, destination.ExecutionTimeout);

                Fill(destination, "gamma", "master", "cid");
                // CloneBack copies the other way, so the source takes gamma and cid from the
                // refilled destination.
                Ui.Field<Button>(pair, "btnCloneBack").PerformClick();
                Assert.Equal("gamma", source.ServerName);
                Assert.Equal("cid", source.Login);
            }
        }

        [Fact]
        public void ReverseMovesABackupSourceToTheOtherSide()
        {
            using (Form form = Ui.Host(new AxConnectTo2Db()))
            {
                AxConnectTo2Db pair = (AxConnectTo2Db)form.Controls[0];
                AxConnectToDB source = pair.SourceDataSource, destination = pair.DestinationDataSource;
                // The source is a backup made of two files and the destination a normal database.
                source.SourceType = DataSourceType.Backup;
                source.BackupFiles = new[] { "/backups/sales.bak", "/backups/sales_log.bak" };
                Fill(destination, "beta", "Inventory", "bob");

                // After Reverse the destination holds the backup type and both file paths in
                // order, and the source becomes a Database side with beta/Inventory.
                Ui.Field<Button>(pair, "btnReverse").PerformClick();

                Assert.Equal(DataSourceType.Backup, destination.SourceType);
                Assert.Equal(new[] { "/backups/sales.bak", "/backups/sales_log.bak" }, destination.BackupFiles);
                Assert.Equal(DataSourceType.Database, source.SourceType);
                Assert.Equal("beta", source.ServerName);
                Assert.Equal("Inventory", source.DatabaseName);
            }
        }

        private static CheckBox Option(IntegrationCompareControl control, string text)
        {
            Control options = Ui.Field<Control>(control, "projectOptions");
            // Unlike the fixed-depth search in CompareTests, this searches every depth, and Single
            // requires exactly one checkbox with that text.
            return Descendants(options).OfType<CheckBox>().Single(c => c.Text == text);
        }

        private static System.Collections.Generic.IEnumerable<Control> Descendants(Control control)
        {
            // Depth-first and recursive: each child comes before its own descendants, so a group
            // holding an option holding a checkbox yields group, option, checkbox.
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }

        [Fact]
        public void MyDefaultsComeBackInANewWindowAndSelsaRenDefaultsReset()
        {
            // One TempHome covers both windows, so defaults saved by the first can be read by the
            // second.
            using (new TempHome())
            {
                using (Form form = Ui.Host(new IntegrationCompareControl()))
                {
                    IntegrationCompareControl control = (IntegrationCompareControl)form.Controls[0];
                    Ui.Field<TabControl>(control, "tabCompare").SelectedIndex = 1;
                    Assert.False(Option(control, "Ignore case in object names").Checked);
                    Option(control, "Ignore case in object names").Checked = true;
                    Option(control, "Script header").Checked = false;
                    // Saves the current options, with ignore case on and script header off, as the
                    // user's defaults before the first window is disposed.
                    Ui.Field<Button>(control, "btnMyDefaults").PerformClick();
                }
                using (Form form = Ui.Host(new IntegrationCompareControl()))
                {
                    IntegrationCompareControl control = (IntegrationCompareControl)form.Controls[0];
                    Janus.Windows.UI.CommandBars.UICommandManager commands = Ui.Field<Janus.Windows.UI.CommandBars.UICommandManager>(control, "uiCommandManager1");
                    // A new window starts with the option off, so saved defaults are not applied
                    // until MyDefaults is run.
                    Assert.False(Option(control, "Ignore case in object names").Checked);

                    commands.OnCommandClick("MyDefaults");
                    Assert.True(Option(control, "Ignore case in object names").Checked);
                    Assert.False(Option(control, "Script header").Checked);

                    // SelsaRenDefaults resets both options to the state of a fresh window: ignore
                    // case off and script header on.
                    commands.OnCommandClick("SelsaRenDefaults");
                    Assert.False(Option(control, "Ignore case in object names").Checked);
                    Assert.True(Option(control, "Script header").Checked);
                }
            }
        }

        [Fact]
        public void F1OpensTheTopicOfTheWindowAndOfAConnectionSide()
        {
            using (new TempHome())
            using (FakeBrowser browser = new FakeBrowser())
            using (Form form = Ui.Host(new IntegrationCompareControl()))
            {
                IntegrationCompareControl control = (IntegrationCompareControl)form.Controls[0];
                // Help is asked for on the window itself, then on the pair with the destination
                // side active, so two pages are expected.
                Ui.Call(control, "OnHelpRequested", new HelpEventArgs(default(System.Drawing.Point)));
                AxConnectTo2Db pair = Ui.Field<AxConnectTo2Db>(control, "connectTo2DB");
                pair.ActiveControl = pair.DestinationDataSource;
                Ui.Call(pair, "OnHelpRequested", new HelpEventArgs(default(System.Drawing.Point)));

                // Waits for two opened URLs. Their order is not checked, so each page is only
                // required to be among them.
                string[] opened = browser.Opened(2);
                Assert.Contains(opened, url => url.EndsWith("/Choosing_Databases.htm"));
                Assert.Contains(opened, url => url.EndsWith("/Setting_Up_Data_Sources.htm"));
            }
        }

        [Fact]
        public void LogHelperWritesTheLogWithThePasswordMasked()
        {
            using (new TempHome())
            {
                // The messages cover a lower-case key, a warning, an upper-case key and two
                // passwords in one message.
                LogHelper.LogException(new InvalidOperationException("Login failed: data source=alpha;password=Secret#9;initial catalog=Sales"));
                LogHelper.LogWarning("retry with password=Other#7");
                LogHelper.LogException(new InvalidOperationException("Login failed: Data Source=alpha;Password=Upper#3;Initial Catalog=Sales"));
                LogHelper.LogException("Compare failed", new InvalidOperationException("password=First#1;initial catalog=Sales and password=Second#2;initial catalog=Stock"));
                string log = File.ReadAllText(Logger.LogFilePath);
                // Only the value up to the semicolon is replaced by ****, and the text after it is
                // kept.
                Assert.Contains("password=****;initial catalog=Sales", log);
                Assert.Contains("retry with password=****", log);
                Assert.Contains("password=****;initial catalog=Sales and password=****;initial catalog=Stock", log);
                // None of the five plain passwords may remain anywhere in the log file.
                foreach (string password in new[] { "Secret#9", "Other#7", "Upper#3", "First#1", "Second#2" })
                    Assert.DoesNotContain(password, log);
            }
        }
    }
}
