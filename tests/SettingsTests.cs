/*
 * Tests for the Settings view. They check how picking an arc system with its radio buttons sets
 * the shared _byteRob field, how the monitor and Job Manager then follow that choice, and how the
 * software version boxes are filled. Every test starts from ViewTest's reset, so _byteRob is 1 and
 * the signal table is fresh. OpenSettings must run only after the main view is shown, because the
 * main view creates the settings view when its button is clicked.
 */
using System.Linq;
using DRAVEVIO.Robotics.AW.PowerSources.RPC;
using DRAVEVIO.Robotics.AW.PowerSources.RPC.JobManager;
using DRAVEVIO.Robotics.AW.PowerSources.RPC.Monitor;
using DRAVEVIO.Robotics.AW.PowerSources.RPC.Settings;
using DRAVEVIO.Robotics.Controllers;
using DRAVEVIO.Robotics.Tps.Windows.Forms;
using Xunit;

namespace RPC.Tests
{
    public class SettingsTests : ViewTest
    {
        /// <summary>
        /// Clicks the main screen's Settings button, then reads the view that the click stored in
        /// _viewSettings.
        /// </summary>
        private static view_Settings OpenSettings(view_Main main)
        {
            Field<Button>(main, "_btnSettings").PerformClick();
            Pump();
            return Field<view_Settings>(main, "_viewSettings");
        }

        /// <summary>
        /// Fetches the radio button for the given arc number; the fields are named radioButton1 to
        /// radioButton4.
        /// </summary>
        private static RadioButton Radio(view_Settings settings, int arc)
        {
            return Field<RadioButton>(settings, "radioButton" + arc);
        }

        [Fact]
        public void TheChosenArcSystemIsStoredOnApplyAndOkButNotOnCancel()
        {
            view_Main main = Show(new view_Main());
            view_Settings settings = OpenSettings(main);
            // With the default table, only arcs 1 and 2 have visible radio buttons.
            Assert.Equal(new[] { true, true, false, false }, Enumerable.Range(1, 4).Select(arc => Radio(settings, arc).Visible));
            Assert.True(Radio(settings, 1).Checked);

            Radio(settings, 2).Checked = true;
            // menuItem2 is Cancel here, so _byteRob must keep its reset value of 1.
            Click(settings, "menuItem2");
            Assert.Equal((byte)1, Shared("_byteRob"));

            // The view is read again through the main button before arc 2 is picked a second time.
            settings = OpenSettings(main);
            Radio(settings, 2).Checked = true;
            Click(settings, "menuItem3");
            Assert.Equal((byte)2, Shared("_byteRob"));
            // Apply also adds the chosen arc to the index label.
            Assert.EndsWith("_2", Field<TpsLabel>(settings, "_tlRobIndex").Text);
            Click(settings, "menuItem1");
            Assert.False(settings.Visible);
            Assert.Equal((byte)2, Shared("_byteRob"));
        }

        [Fact]
        public void AfterOkTheMainScreenAndNewViewsWorkOnTheChosenArcSystem()
        {
            view_Main main = Show(new view_Main());
            view_Settings settings = OpenSettings(main);
            Radio(settings, 2).Checked = true;
            Click(settings, "menuItem1");

            var controller = new Controller();
            // Arc 1's start signal must open no monitor, because only arc 2's start signal now
            // counts.
            controller.IOSystem.GetSignal("doRpc1Start").Value = 1;
            Pump();
            Assert.Equal(0, OpenCount<view_Monitor>());
            controller.IOSystem.GetSignal("doRpc2Start").Value = 1;
            Pump();
            Assert.Equal(1, OpenCount<view_Monitor>());

            view_JobManager jobManager = Show(new view_JobManager());
            Assert.Equal(Text("RPC_TXT_TITLE_ARCSYS") + "_2", Field<TpsLabel>(jobManager, "_tlRobIndex").Text);
            NewJob(jobManager, "6");
            // _byteRob goes back to 1 before a fresh manager reads channel 6, which must be '0'
            // after a job was made while arc 2 was chosen.
            SetShared("_byteRob", (byte)1);
            Assert.Equal('0', new DRAVEVIO.Robotics.AW.PowerSources.RPC.Base.DeviceNetManager().GetAvailableMemoryChannels()[6]);
        }

        [Fact]
        public void AfterOkTheChosenArcSystemsWeldSignalWorksWhenTheFirstHasNone()
        {
            // This table has signals for arc 2 only.
            UseTable("aoRPC2VolTrim AO RpcArcDN2", "doRpc2Start DO RpcArcDN2");
            view_Main main = Show(new view_Main());
            view_Settings settings = OpenSettings(main);
            Radio(settings, 2).Checked = true;
            Click(settings, "menuItem1");

            new Controller().IOSystem.GetSignal("doRpc2Start").Value = 1;
            Pump();
            Assert.Equal(1, OpenCount<view_Monitor>());
        }

        [Fact]
        public void ShowsThePowerSourcesSoftwareVersions()
        {
            view_Settings settings = Show(new view_Settings());

            Assert.Equal(new[] { "21", "14", "7" }, new[] { "_tbPSVer", "_tbPaVer", "_tbInVer" }.Select(box => Field<TextBox>(settings, box).Text));
            Assert.Empty(Messages());
        }

        [Fact]
        public void SaysSoWhenTheVersionsCannotBeRead()
        {
            // This table has none of the signals the versions are read from, so all three boxes
            // show "Null" and one error message appears.
            UseTable("aoRPC1VolTrim AO RpcArcDN1");

            view_Settings settings = Show(new view_Settings());

            Assert.Equal(new[] { Text("RPC_MSG_ERRINGETSWV") }, Messages());
            Assert.Equal(new[] { "Null", "Null", "Null" }, new[] { "_tbPSVer", "_tbPaVer", "_tbInVer" }.Select(box => Field<TextBox>(settings, box).Text));
        }
    }
}
