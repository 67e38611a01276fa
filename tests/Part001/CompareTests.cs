/*
 * Checks the Compare button of the compare window against a SQL Server instance started by
 * Sql.Start. The Window helper logs the source in as reader to Sales and the destination in as sa
 * to Inventory with a chosen password. The first test lets both logins succeed and checks the
 * warning dialog, the saved project file and the command line printed to stdout. The second test
 * breaks one side at a time and expects a warning each time and no saved project.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SelsaRen.DataDiff.Integration.UI.Controls.Compare;
using SelsaRen.DataDiff.UI.Classes;
using SelsaRen.Stubs.SqlServer;
using SelsaRen.Tests.Part004;
using SelsaRen.Tests.Support;
using Xunit;

namespace SelsaRen.Tests.Part001
{
    [Collection("UI")]
    public class CompareTests
    {
        /// <summary>
        /// Takes the compare control from the hosted form's first control and logs both sides in.
        /// Only the destination password varies, so a caller can pass a wrong one to make the
        /// destination login fail.
        /// </summary>
        private static IntegrationCompareControl Window(Form form, SqlServerStandIn server, string destinationPassword)
        {
            IntegrationCompareControl control = (IntegrationCompareControl)form.Controls[0];
            AxConnectTo2Db pair = Ui.Field<AxConnectTo2Db>(control, "connectTo2DB");
            Sql.Login(pair.SourceDataSource, server.DataSource, "reader", "Reader#1", "Sales");
            Sql.Login(pair.DestinationDataSource, server.DataSource, "sa", destinationPassword, "Inventory");
            return control;
        }

        [Fact]
        public void CompareChecksBothSidesSavesTheProjectAndStartsDataDiff()
        {
            using (new TempHome())
            using (SqlServerStandIn server = Sql.Start())
            using (Form form = Ui.Host(new IntegrationCompareControl()))
            using (StdoutToFile output = new StdoutToFile(Path.GetTempFileName()))
            {
                IntegrationCompareControl control = Window(form, server, "StandIn#1");
                // Index 1 is the Options tab, where the option checkboxes are searched.
                Ui.Field<TabControl>(control, "tabCompare").SelectedIndex = 1;
                // Looks exactly two levels below projectOptions for CheckBox children. Single
                // throws unless exactly one is labelled "Show equal records".
                Ui.Field<Control>(control, "projectOptions").Controls.Cast<Control>().SelectMany(g => g.Controls.Cast<Control>())
                    .SelectMany(o => o.Controls.OfType<CheckBox>()).Single(c => c.Text == "Show equal records").Checked = true;

                // Clicks Compare and collects the text of every dialog closed during the click.
                var dialogs = Ui.CloseDialogs(() => Ui.Field<Button>(control, "btnCompare").PerformClick());

                // The ownership warning for reader on Sales is the only dialog, and the compare
                // still goes on: the project is saved and DataDiff's command line is printed.
                Assert.Contains("The user reader is not the owner of the database Sales", Assert.Single(dialogs));
                // Among the files in Commons.TemporaryPath that do not end in .xml, exactly one
                // must exist, and it is taken as the saved project.
                string project = Assert.Single(Directory.GetFiles(Commons.TemporaryPath).Where(f => !f.EndsWith(".xml")));
                // Waits until stdout contains "Options:" and returns the text printed up to then.
                string printed = output.WaitFor("Options:");
                Assert.Contains(project + " /gui_no_compwizard /tempproj", printed);
                Assert.Contains("Source: Database server=" + server.DataSource + " database=Sales login=reader", printed);
                Assert.Contains("Destination: Database server=" + server.DataSource + " database=Inventory login=sa", printed);
                // Ticking "Show equal records" above shows up as CompareEqualRecords = true.
                Assert.Contains("DataComparison.CompareEqualRecords = true", printed);
                // The project holds an encrypted password field and never the destination's plain
                // password.
                Assert.Contains("EncryptedPassword=", File.ReadAllText(project));
                Assert.DoesNotContain("StandIn#1", File.ReadAllText(project));
            }
        }

        [Fact]
        public void CompareWithAnIncompleteOrUnreachableSideWarnsAndStartsNothing()
        {
            using (new TempHome())
            using (SqlServerStandIn server = Sql.Start())
            using (Form form = Ui.Host(new IntegrationCompareControl()))
            {
                IntegrationCompareControl control = Window(form, server, "wrong");
                AxConnectTo2Db pair = Ui.Field<AxConnectTo2Db>(control, "connectTo2DB");
                // A blank source database name must be caught before any login, giving "Choose
                // database please.".
                pair.SourceDataSource.DatabaseName = "";
                Button compare = Ui.Field<Button>(control, "btnCompare");

                Assert.Contains("Choose database please.", Assert.Single(Ui.CloseDialogs(() => compare.PerformClick())));
                pair.SourceDataSource.DatabaseName = "Sales";
                // With Sales restored, the destination's wrong sa password now makes the login
                // fail.
                Assert.Contains("Login failed for user 'sa'", Assert.Single(Ui.CloseDialogs(() => compare.PerformClick())));
                // Neither failed click may leave a non-.xml project file behind.
                Assert.Empty(Directory.GetFiles(Commons.TemporaryPath).Where(f => !f.EndsWith(".xml")));
            }
        }
    }
}
