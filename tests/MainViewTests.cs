/*
 * Checks that the main view names arc system 1 in _tlRob with no message, and that with an empty
 * table from UseTable it shows the configuration error once, with no new message after a Refresh.
 */
using DRAVEVIO.Robotics.AW.PowerSources.RPC;
using DRAVEVIO.Robotics.Tps.Windows.Forms;
using Xunit;

namespace RPC.Tests
{
    public class MainViewTests : ViewTest
    {
        [Fact]
        public void ShowsTheArcSystemTopRight()
        {
            view_Main main = Show(new view_Main());

            Assert.Equal(Text("RPC_TXT_TITLE_ARCSYS") + "_1", Field<TpsLabel>(main, "_tlRob").Text);
            Assert.Empty(Messages());
        }

        [Fact]
        public void ReportsAConfigurationErrorWhenNoArcSystemIsConfigured()
        {
            UseTable();

            view_Main main = Show(new view_Main());

            Assert.Equal(new[] { Text("RPC_MSG_CONFIG_ERR") }, Messages());
            CloseMessages();
            main.Refresh();
            Pump();
            Assert.Empty(Messages());
        }
    }
}
