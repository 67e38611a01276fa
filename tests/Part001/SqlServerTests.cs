/*
 * Checks one side of the two-database connection control against a server started through
 * Sql.Start: a good login lists its databases with no dialog, and a wrong password raises one
 * login-failure dialog and empties the list.
 */
using System.Windows.Forms;
using SelsaRen.Common.UI.Controls;
using SelsaRen.DataDiff.Integration.UI.Controls.Compare;
using SelsaRen.Stubs.SqlServer;
using SelsaRen.Tests.Support;
using Xunit;

namespace SelsaRen.Tests.Part001
{
    [Collection("UI")]
    public class SqlServerTests
    {
        [Fact]
        public void ASideListsTheDatabasesOfItsLoginAndNoneWithAWrongPassword()
        {
            using (SqlServerStandIn server = Sql.Start())
            using (Form form = Ui.Host(new AxConnectTo2Db()))
            {
                AxConnectToDB side = ((AxConnectTo2Db)form.Controls[0]).SourceDataSource;
                Sql.Login(side, server.DataSource, "reader", "Reader#1", "");
                Assert.Empty(Ui.CloseDialogs(() => side.RefreshDatabases()));
                Assert.Equal(new[] { "Inventory", "master", "Sales" }, side.Databases);

                // Only the password changes, so the failure and the emptied list come from the
                // login alone.
                side.Password = "wrong";
                var dialogs = Ui.CloseDialogs(() => side.RefreshDatabases());
                Assert.Contains("Login failed for user 'reader'", Assert.Single(dialogs));
                Assert.Empty(side.Databases);
            }
        }
    }
}
