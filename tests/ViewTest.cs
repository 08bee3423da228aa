using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DRAVEVIO.Robotics.AW.PowerSources.RPC.Base;
using DRAVEVIO.Robotics.Controllers;
using DRAVEVIO.Robotics.Taf.Base;
using DRAVEVIO.Robotics.Tps.Resources;
using DRAVEVIO.Robotics.Tps.Windows.Forms;

namespace RPC.Tests
{
    /// <summary>Each test gets a controller of its own (a fresh copy of the signal table, so power
    /// sources with no jobs, and an empty disk), arc system 1, the General filter and Manual mode;
    /// the forms it leaves open are closed after it.</summary>
    public abstract class ViewTest : IDisposable
    {
        private static readonly TpsResourceManager Texts = new TpsResourceManager(
            "DRAVEVIO.Robotics.AW.PowerSources.RPC.strings", TafAssembly.Load("TpsViewRPCIntegratedTexts.dll"));

        protected readonly string Table;
        protected readonly string Disk;

        protected ViewTest()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "rpc-tests", Guid.NewGuid().ToString("N"))).FullName;
            Table = Path.Combine(dir, "signals.txt");
            Disk = Path.Combine(dir, "disk");
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(ViewTest).Assembly.Location), "signals.txt"), Table);
            Environment.SetEnvironmentVariable("RPC_SIGNAL_TABLE", Table);
            Environment.SetEnvironmentVariable("RPC_CONTROLLER_DISK", Disk);
            SetShared("_byteRob", (byte)1);
            SetShared("_strFilter", "General");
            SetShared("_isMonitorOn", false);
            new Controller().OperatingMode = ControllerOperatingMode.Manual;
        }

        public void Dispose()
        {
            for (int i = 0; i < 5 && Application.OpenForms.Count > 0; i++)
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    form.Dispose();
                }
                Pump();
            }
        }

        /// <summary>Points the controller at a signal table of these lines.</summary>
        protected void UseTable(params string[] lines)
        {
            string table = Table + "." + lines.Length;
            File.WriteAllLines(table, lines);
            Environment.SetEnvironmentVariable("RPC_SIGNAL_TABLE", table);
        }

        protected static string Text(string key)
        {
            return Texts.GetString(key);
        }

        protected static void SetShared(string field, object value)
        {
            typeof(IntegratedPSRPCBaseDialog).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);
        }

        protected static object Shared(string field)
        {
            return typeof(IntegratedPSRPCBaseDialog).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        }

        protected static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>Lets the forms handle what is waiting: paints, closes and invoked calls.</summary>
        protected static void Pump()
        {
            for (int i = 0; i < 10; i++)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        protected static T Show<T>(T view) where T : Form
        {
            view.Show();
            Pump();
            return view;
        }

        /// <summary>Clicks the view's menu item held in the named field.</summary>
        protected static void Click(object view, string menuItem)
        {
            Field<DRAVEVIO.Robotics.Tps.Windows.Forms.MenuItem>(view, menuItem).PerformClick();
            Pump();
        }

        /// <summary>Clicks the command bar item with that text on a pad, dialog or message box.</summary>
        protected static void Choose(TpsForm form, string itemText)
        {
            form.MainMenu.MenuItems.Cast<System.Windows.Forms.MenuItem>().Single(m => m.Text == itemText).PerformClick();
            Pump();
        }

        /// <summary>Operate > New in the Job Manager, with that number typed in the pad.</summary>
        protected static void NewJob(DRAVEVIO.Robotics.AW.PowerSources.RPC.JobManager.view_JobManager view, string number)
        {
            Click(view, "menu_New");
            AlphaPad pad = Field<AlphaPad>(view, "_alphapad_newjob");
            pad.SelectedText = number;
            Choose(pad, "OK");
        }

        protected static IEnumerable<TpsForm> MessageBoxes()
        {
            return Application.OpenForms.OfType<TpsForm>().Where(f => f.GetType() == typeof(TpsForm) && f.Visible).ToList();
        }

        /// <summary>The texts of the open message boxes.</summary>
        protected static List<string> Messages()
        {
            return MessageBoxes().Select(f => f.Controls.OfType<Label>().Single().Text).ToList();
        }

        protected static TpsForm MessageBox(string text)
        {
            return MessageBoxes().Single(f => f.Controls.OfType<Label>().Single().Text == text);
        }

        protected static void CloseMessages()
        {
            foreach (TpsForm box in MessageBoxes())
            {
                box.Close();
            }
            Pump();
        }

        protected static int OpenCount<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().Count(f => f.Visible);
        }
    }
}
