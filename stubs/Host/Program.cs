// Stand-in for the teach pendant host, which isn't here: it creates the main view and runs it as
// the program's window. While it runs, it reads typed lines on its standard input in place of the
// power source and the operator: "<signal name> <value>" sets that controller signal, and
// "mode auto" or "mode manual" sets the controller's operating mode.
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using DRAVEVIO.Robotics.AW.PowerSources.RPC;
using DRAVEVIO.Robotics.Controllers;
using DRAVEVIO.Robotics.Controllers.IOSystemDomain;

namespace RPCHost
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            view_Main view = new view_Main();
            view.Shown += delegate { new Thread(ReadLines) { IsBackground = true }.Start(); };
            Application.Run(view);
        }

        private static void ReadLines()
        {
            Controller controller = new Controller();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                try
                {
                    if (words.Length != 2)
                    {
                        continue;
                    }
                    if (words[0] == "mode")
                    {
                        controller.OperatingMode = words[1] == "auto" ? ControllerOperatingMode.Auto : ControllerOperatingMode.Manual;
                        continue;
                    }
                    Signal signal = controller.IOSystem.GetSignal(words[0]);
                    if (signal is GroupSignal)
                    {
                        ((GroupSignal)signal).GroupValue = UInt32.Parse(words[1]);
                    }
                    else
                    {
                        signal.Value = float.Parse(words[1], CultureInfo.InvariantCulture);
                    }
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e.Message);
                }
            }
        }
    }
}
