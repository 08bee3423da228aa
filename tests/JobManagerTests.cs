/*
 * Drives the Job Manager view against the power source. Open creates the job numbers through a
 * DeviceNetManager before the view is shown, and the view reads them from the power source when it
 * opens. Each list row holds its parameter key in sub-item 5, and its name, value, unit, min and
 * max in sub-items 0 to 4; Rows, Value and Select find rows by that key. The tests use the menu
 * items, number pad, drop-downs and synergic table, then check rows, messages and the power
 * source's used channels.
 */
using System.Collections.Generic;
using System.Linq;
using DRAVEVIO.Robotics.AW.PowerSources.RPC.Base;
using DRAVEVIO.Robotics.AW.PowerSources.RPC.JobManager;
using DRAVEVIO.Robotics.Tps.Controls;
using DRAVEVIO.Robotics.Tps.Windows.Forms;
using Xunit;

namespace RPC.Tests
{
    public class JobManagerTests : ViewTest
    {
        /// <summary>Creates the jobs in the power source, then opens the Job Manager on them.</summary>
        private static view_JobManager Open(params byte[] jobs)
        {
            var deviceNetManager = new DeviceNetManager();
            foreach (byte job in jobs)
            {
                // Failing here stops a test whose job could not be created, before the view is
                // ever shown.
                Assert.Equal("true", deviceNetManager.NewMemoryChannel(job));
            }
            return Show(new view_JobManager());
        }

        private static List<string> Jobs(view_JobManager view)
        {
            return Field<DRAVEVIO.Robotics.Tps.Windows.Forms.ComboBox>(view, "cb_JobNumber").Items.Cast<object>().Select(o => o.ToString()).ToList();
        }

        private static DRAVEVIO.Robotics.Tps.Windows.Forms.ListView List(view_JobManager view)
        {
            return Field<DRAVEVIO.Robotics.Tps.Windows.Forms.ListView>(view, "lv_MemoryChannel");
        }

        /// <summary>Each row as name|value|unit|min|max, by its parameter key.</summary>
        private static Dictionary<string, string> Rows(view_JobManager view)
        {
            // Turns a row with key "ProgramNumber" into "<name>|103|-|10|999". ToDictionary throws
            // on two rows with one key, and a row with fewer than six sub-items throws too.
            return List(view).Items.Cast<System.Windows.Forms.ListViewItem>().ToDictionary(
                row => row.SubItems[5].Text,
                row => string.Join("|", Enumerable.Range(0, 5).Select(i => row.SubItems[i].Text)));
        }

        private static string Value(view_JobManager view, string key)
        {
            // Index 1 after the split is the value, e.g. "103"; a '|' inside a name would shift
            // it.
            return Rows(view)[key].Split('|')[1];
        }

        private static void Select(view_JobManager view, string key)
        {
            var list = List(view);
            // First throws when no shown row has the key, e.g. one a filter hides. Selecting the
            // row makes menu_plus, menu_minus and menu_numpad act on it.
            list.SelectedIndex = list.Items.Cast<System.Windows.Forms.ListViewItem>().First(row => row.SubItems[5].Text == key).Index;
        }

        [Fact]
        public void ListsTheJobsAndShowsTheFirstAsTheFiltersAllow()
        {
            view_JobManager view = Open(3, 7);

            Assert.Equal(new[] { "3", "7" }, Jobs(view));
            Dictionary<string, string> rows = Rows(view);
            // The default filter shows 8 rows. The program number defaults to 103 within 10..999,
            // the process row shows "1-MIG" with no limits, and switches show OFF with OFF..ON as
            // limits.
            Assert.Equal(8, rows.Count);
            Assert.Equal(Text("RPC_PARAM_PROGRAMNUMBER") + "|103|-|10|999", rows["ProgramNumber"]);
            Assert.Equal(Text("RPC_PARAM_WELDINGPROCESS") + "|1-MIG|-|-|-", rows["WeldingProcess"]);
            Assert.Equal(Text("RPC_PARAM_HOTSTARTON") + "|OFF|-|OFF|ON", rows["HotStartOn"]);
            Assert.Equal(Text("RPC_TXT_TITLE_ARCSYS") + "_1", Field<TpsLabel>(view, "_tlRobIndex").Text);
        }

        [Fact]
        public void SaysSoWhenThePowerSourceHoldsNoJob()
        {
            view_JobManager view = Open();

            Assert.Empty(Jobs(view));
            // With no job the combo box stays empty and the only message says so.
            Assert.Equal(new[] { Text("RPC_MSG_NOAVAILABLEMEMORYCHANNELS") }, Messages());
        }

        [Fact]
        public void NewCreatesTheTypedJobWithTheDefaults()
        {
            view_JobManager view = Open(3);

            NewJob(view, "4");

            // The new job joins the list in number order, and the used-channel answer marks number
            // 4 with '1'.
            Assert.Equal(new[] { "3", "4" }, Jobs(view));
            Assert.Contains(Text("RPC_MSG_JM_NEWSUCCESS"), Messages());
            Assert.Equal('1', new DeviceNetManager().GetAvailableMemoryChannels()[4]);
        }

        [Fact]
        public void NewAsksBeforeOverwritingAndRejectsWhatIsNoJobNumber()
        {
            view_JobManager view = Open(3);

            // An existing number needs a Yes to the overwrite question before the job is made
            // anew.
            NewJob(view, "3");
            Choose(MessageBox(Text("RPC_MSG_JM_OVERWRITECONFIRM")), "Yes");
            Assert.Contains(Text("RPC_MSG_JM_NEWSUCCESS"), Messages());
            CloseMessages();

            // Text that is not a number gives RPC_MSG_EXPINNEW.
            NewJob(view, "abc");
            Assert.Equal(new[] { Text("RPC_MSG_EXPINNEW") }, Messages());
            CloseMessages();

            // 200 is a number, but the power source refuses it (RulesTests shows 96 channels, 0 to
            // 95). The view prefixes "Error : " to the manager's own "Error : illegal data", and
            // the list keeps only job 3.
            NewJob(view, "200");
            Assert.Equal(new[] { "Error : Error : illegal data" }, Messages());
            Assert.Equal(new[] { "3" }, Jobs(view));
        }

        [Fact]
        public void PlusAndMinusStepTheSelectedRowWithinItsRange()
        {
            view_JobManager view = Open(3);
            Select(view, "Dynamic");

            Click(view, "menu_plus");
            Click(view, "menu_plus");
            Click(view, "menu_minus");
            // Dynamic starts at 0; with the first increment, plus, plus and minus give 1.
            Assert.Equal("1", Value(view, "Dynamic"));

            // Index 2 is a step of 10, which the 0 to 20 trace in the next test confirms. From 1
            // that gives 11, beyond MIG's 9, so the value stays 1 and RPC_MSG_VALUEOUTOFRANGE is
            // shown.
            Field<DRAVEVIO.Robotics.Tps.Windows.Forms.ComboBox>(view, "cb_Increment").SelectedIndex = 2;
            Click(view, "menu_plus");
            Assert.Equal("1", Value(view, "Dynamic"));
            Assert.Equal(new[] { Text("RPC_MSG_VALUEOUTOFRANGE") }, Messages());
        }

        [Fact]
        public void ThePadStoresATypedValueWithinTheRowsLimits()
        {
            view_JobManager view = Open(3);
            Select(view, "FineTuning");

            Click(view, "menu_numpad");
            var pad = Field<TpsCtrlNumPadWrapper>(view, "_numpadWrapper");
            Assert.True(pad.Visible);
            // The pad gets the row's limits, -50 and 50 for FineTuning.
            Assert.Equal(-50, pad.Min);
            Assert.Equal(50, pad.Max);
            foreach (string key in new[] { "-", "1", "2", "OK" })
            {
                pad.Controls.OfType<System.Windows.Forms.Button>().Single(b => b.Text == key).PerformClick();
            }
            // The pad hides and raises Closed when OK is pressed; pumping lets the view store
            // "-12" from what "-", "1" and "2" typed.
            Pump();

            Assert.False(pad.Visible);
            Assert.Equal("-12", Value(view, "FineTuning"));
        }

        [Fact]
        public void DropDownsSetSwitchesAndTheProcessWhichClampsDynamic()
        {
            view_JobManager view = Open(3);
            var onOff = Field<DRAVEVIO.Robotics.Tps.Windows.Forms.ComboBox>(view, "_comboBoxinLV");
            var process = Field<DRAVEVIO.Robotics.Tps.Windows.Forms.ComboBox>(view, "_comboBoxinLVProcess");

            Select(view, "CreepStartOn");
            Click(view, "menu_numpad");
            // For a switch row, menu_numpad shows the ON/OFF drop-down instead of the pad, and
            // index 0 is ON.
            Assert.True(onOff.Visible);
            onOff.SelectedIndex = 0;
            Assert.Equal("ON", Value(view, "CreepStartOn"));

            Select(view, "WeldingProcess");
            Click(view, "menu_numpad");
            process.SelectedIndex = 2;
            Assert.Equal("WISE", Value(view, "WeldingProcess"));
            // Choosing WISE (index 2) widens Dynamic's limits to -30..30, so two steps of 10 from
            // 0 reach 20, which MIG would refuse.
            Assert.EndsWith("|-30|30", Rows(view)["Dynamic"]);
            Select(view, "Dynamic");
            Field<DRAVEVIO.Robotics.Tps.Windows.Forms.ComboBox>(view, "cb_Increment").SelectedIndex = 2;
            Click(view, "menu_plus");
            Click(view, "menu_plus");
            Assert.Equal("20", Value(view, "Dynamic"));

            Select(view, "WeldingProcess");
            Click(view, "menu_numpad");
            process.SelectedIndex = 0;
            Assert.Equal("MIG", Value(view, "WeldingProcess"));
            // Going back to MIG clamps Dynamic from 20 to 9 and narrows its limits to -9..9,
            // giving value|unit|min|max "9|-|-9|9".
            Assert.Equal("9|-|-9|9", string.Join("|", Rows(view)["Dynamic"].Split('|').Skip(1)));
        }

        [Fact]
        public void TheProgramNumberIsChosenFromTheSynergicTable()
        {
            view_JobManager view = Open(3);
            Select(view, "ProgramNumber");

            Click(view, "menu_numpad");
            view_SynSelection synergic = Field<view_SynSelection>(view, "_viewSyn");
            var table = Field<DRAVEVIO.Robotics.Tps.Windows.Forms.ListView>(synergic, "lv_SynInfo");
            // The synergic table opens with the row's current number, 103, selected and lists each
            // synergic definition entry.
            Assert.Equal("103", table.SelectedItem.Text);
            Assert.Equal(new SynergeticDefinition()._hashSynDef.Count, table.Items.Count);

            // Setting the editor to 204 selects row 204, and OK writes it back to the row.
            Field<NumEditor>(synergic, "numEditor1").Value = 204;
            Assert.Equal("204", table.SelectedItem.Text);
            Click(synergic, "menu_ok");

            Assert.Equal("204", Value(view, "ProgramNumber"));

            Click(view, "menu_plus");
            Click(view, "menu_numpad");
            synergic = Field<view_SynSelection>(view, "_viewSyn");
            Field<NumEditor>(synergic, "numEditor1").Value = 205;
            // 205 is not in the table, so the view reports the error and the editor is set back to
            // the selected row's number; the last assert needs the two to match.
            Assert.Equal(new[] { "Error: cannot find Program Number" }, Messages());
            Assert.Equal(Field<DRAVEVIO.Robotics.Tps.Windows.Forms.ListView>(synergic, "lv_SynInfo").SelectedItem.Text,
                Field<NumEditor>(synergic, "numEditor1").Value.ToString());
        }

        [Fact]
        public void SaveSendsTheEditedJobAndReadingItAgainShowsIt()
        {
            view_JobManager view = Open(3);
            Select(view, "Dynamic");
            Click(view, "menu_plus");

            Click(view, "menu_Save");
            Assert.Equal(new[] { Text("RPC_MSG_JM_SAVESUCCESS") }, Messages());
            Click(view, "menu_refresh");

            // Refresh reads job 3 from the power source again, so the 1 shown proves the save
            // reached it.
            Assert.Equal("1", Value(view, "Dynamic"));
        }

        [Fact]
        public void DeleteRemovesTheJobAfterAYes()
        {
            view_JobManager view = Open(3, 7);

            // Delete acts on the selected job, the first one listed, 3; only the Yes answer sends
            // the delete.
            Click(view, "menu_Delete");
            Choose(MessageBox(Text("RPC_MSG_JM_DELETECONFIRM")), "Yes");

            Assert.Equal(new[] { "7" }, Jobs(view));
            Assert.Equal(new[] { Text("RPC_MSG_JM_DELETESUCCESS") }, Messages());
            Assert.Equal('0', new DeviceNetManager().GetAvailableMemoryChannels()[3]);
        }

        [Fact]
        public void DeleteReportsARefusal()
        {
            view_JobManager view = Open(3);
            // The job is gone from the power source while the view still lists it, so the view's
            // delete request fails and RPC_MSG_EXPINDELETE is shown.
            new DeviceNetManager().DeleteMemoryChannel(3);

            Click(view, "menu_Delete");
            Choose(MessageBox(Text("RPC_MSG_JM_DELETECONFIRM")), "Yes");

            Assert.Equal(new[] { Text("RPC_MSG_EXPINDELETE") }, Messages());
        }

        [Fact]
        public void FiltersRedrawTheRowsAndRefreshKeepsTheSelectedJob()
        {
            view_JobManager view = Open(3, 7);

            Click(view, "menu_filter1");
            // Filter 1 shows 18 rows, filter 2 only the three switches, and filter 3 the same 8 as
            // the default view.
            Assert.Equal(18, Rows(view).Count);
            Click(view, "menu_filter2");
            Assert.Equal(new[] { "CraterFillOn", "CreepStartOn", "HotStartOn" }, Rows(view).Keys.OrderBy(k => k));
            Click(view, "menu_filter3");
            Assert.Equal(8, Rows(view).Count);

            var jobs = Field<DRAVEVIO.Robotics.Tps.Windows.Forms.ComboBox>(view, "cb_JobNumber");
            jobs.SelectedIndex = 1;
            new DeviceNetManager().NewMemoryChannel(5);
            // Job 5 is added outside the view, so 7 moves from index 1 to 2; refresh keeps job 7
            // selected by its number, not its index.
            Click(view, "menu_refresh");
            Assert.Equal(new[] { "3", "5", "7" }, Jobs(view));
            Assert.Equal("7", jobs.SelectedItem);
        }
    }
}
