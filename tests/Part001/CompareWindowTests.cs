using System.Linq;
using System.Windows.Forms;
using SelsaRen.Common.UI.Controls;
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
            {
                IntegrationCompareControl control = new IntegrationCompareControl();
                using (Form form = Ui.Host(control))
                {
                    AxConnectTo2Db pair = Ui.Field<AxConnectTo2Db>(control, "connectTo2DB");
                    Assert.NotSame(pair.SourceDataSource, pair.DestinationDataSource);
                    Assert.True(pair.SourceDataSource.Visible && pair.DestinationDataSource.Visible);
                    TabControl tabs = Ui.Field<TabControl>(control, "tabCompare");
                    Assert.Equal(new[] { "Connection", "Options" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
                    Assert.Equal("Compare", Ui.Field<Button>(control, "btnCompare").Text);
                }
            }
        }
    }
}
