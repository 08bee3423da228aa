/*
 * Tests the weld monitor and its analog meter. Signals are changed on a separate thread, as the
 * controller changes them, while the test pumps so the views handle each change before the
 * asserts. The monitor is reached through the main view's _btnMonitor, and its meters must keep
 * the last readings across closing and reopening. The meter's clamping is tested on a bare meter.
 */
using System.Threading;
using DRAVEVIO.Robotics.AW.PowerSources.RPC;
using DRAVEVIO.Robotics.AW.PowerSources.RPC.Base;
using DRAVEVIO.Robotics.AW.PowerSources.RPC.Monitor;
using DRAVEVIO.Robotics.Controllers;
using DRAVEVIO.Robotics.Tps.Windows.Forms;
using Xunit;

namespace RPC.Tests
{
    public class MonitorTests : ViewTest
    {
        /// <summary>Sets a signal from another thread, as the controller does, and lets the views
        /// handle it.</summary>
        private static void SetFromController(string signal, float value)
        {
            // A new Controller is made for each change, and the named signal is looked up and set
            // there.
            OnControllerThread(() => new Controller().IOSystem.GetSignal(signal).Value = value);
        }

        private static void OnControllerThread(ThreadStart change)
        {
            var thread = new Thread(change);
            thread.Start();
            // Pumping while the thread runs lets the UI thread serve any call the change makes
            // into it. The last Pump handles work posted just before the thread ended.
            while (thread.IsAlive)
            {
                Pump();
            }
            Pump();
        }

        private static view_Monitor OpenMonitor(view_Main main)
        {
            Field<Button>(main, "_btnMonitor").PerformClick();
            Pump();
            return Field<view_Monitor>(main, "_viewMonitor");
        }

        [Fact]
        public void TheMetersFollowTheWeldReadingsAndStartFromTheLastOnes()
        {
            view_Main main = Show(new view_Main());
            view_Monitor monitor = OpenMonitor(main);

            SetFromController("aiRpc1WeldingVoltage", 23.6f);
            SetFromController("aiRpc1WeldingCurrent", 180);
            // The label rounds 23.6 V to "24 V", while the meter keeps 23.6 to three decimals.
            Assert.Equal("24 V", Field<TpsLabel>(monitor, "m_Voltage").Text);
            Assert.Equal("180 A", Field<TpsLabel>(monitor, "m_Current").Text);
            Assert.Equal(23.6, Field<ArcCtrlAnalogMeter>(monitor, "_voltageAnalogMeter").Value, 3);

            Click(monitor, "Close");
            Assert.Equal(0, OpenCount<view_Monitor>());
            monitor = OpenMonitor(main);
            // The reopened monitor starts from the last readings, 23.6 and 180, with no new signal
            // change.
            Assert.Equal(23.6, Field<ArcCtrlAnalogMeter>(monitor, "_voltageAnalogMeter").Value, 3);
            Assert.Equal(180, Field<ArcCtrlAnalogMeter>(monitor, "_currentAnalogMeter").Value);
        }

        [Fact]
        public void WeldStartOrAutoOpensOneMonitorAndClosingItInAutoClosesTheMainScreen()
        {
            view_Main main = Show(new view_Main());

            SetFromController("doRpc1Start", 1);
            SetFromController("doRpc1Start", 0);
            SetFromController("doRpc1Start", 1);
            // Start set, cleared and set again still leaves one monitor open. Closing it in manual
            // mode keeps the main view shown.
            Assert.Equal(1, OpenCount<view_Monitor>());
            Click(Field<view_Monitor>(main, "_viewMonitor"), "Close");
            Assert.Equal(0, OpenCount<view_Monitor>());
            Assert.True(main.Visible);

            OnControllerThread(() => new Controller().OperatingMode = ControllerOperatingMode.Auto);
            Assert.Equal(1, OpenCount<view_Monitor>());
            Click(Field<view_Monitor>(main, "_viewMonitor"), "Close");

            // Auto mode opens the monitor too; closing it in Auto also hides the main view.
            Assert.False(main.Visible);
        }

        [Fact]
        public void TheMeterHoldsAValueBeyondItsSpanAtTheBound()
        {
            var meter = new ArcCtrlAnalogMeter { Bounds = new System.Drawing.Rectangle(0, 0, 200, 200), MaxLevel = 50, MinLevel = 0 };

            meter.Value = 100;
            // A value above the span is held 10% of the span past MaxLevel: 100 on 0..50 gives 50
            // + 5 = 55, while 54 lies inside that margin and stays. Below MinLevel, -5 gives 0,
            // with no margin.
            Assert.Equal(55, meter.Value, 6);
            meter.Value = -5;
            Assert.Equal(0, meter.Value);
            meter.Value = 54;
            Assert.Equal(54, meter.Value);

            meter.MaxLevel = 100;
            meter.MinLevel = 50;
            meter.Value = 200;
            // On 50..100 the span is 50, so 200 is held at 100 + 5 = 105.
            Assert.Equal(105, meter.Value, 6);
            // No assert follows, so this line fails the test only if shrinking the meter to zero
            // size throws.
            meter.Size = System.Drawing.Size.Empty;
        }
    }
}
