// Stand-in for the robot controller's API (not the real API): every new Controller() speaks to
// the one controller of this machine, whose I/O signals and their configuration come from the
// signal table (see IOSystem.cs), whose disk is a folder of this machine and whose operating mode
// is set by the host stand-in.
using System;
using System.IO;
using DRAVEVIO.Robotics.Controllers.ConfigurationDomain;
using DRAVEVIO.Robotics.Controllers.FileSystemDomain;
using DRAVEVIO.Robotics.Controllers.IOSystemDomain;

namespace DRAVEVIO.Robotics.Controllers
{
    public enum ControllerOperatingMode { Manual, Auto }

    public class OperatingModeChangedEventArgs : EventArgs
    {
    }

    public class Controller : IDisposable
    {
        private static ControllerOperatingMode _mode = ControllerOperatingMode.Manual;
        private static event Action ModeChanged;
        private EventHandler<OperatingModeChangedEventArgs> _operatingModeChanged;

        public Controller()
        {
            IOBus bus = IOBus.Current;
            IOSystem = new IOSystem(bus);
            Configuration = new ConfigurationDatabase(bus);
            FileSystem = new FileSystem();
        }

        public IOSystem IOSystem { get; private set; }
        public ConfigurationDatabase Configuration { get; private set; }
        public FileSystem FileSystem { get; private set; }

        /// <summary>The mode of the one controller. Setting it, as its key switch would, raises
        /// OperatingModeChanged on the setting thread.</summary>
        public ControllerOperatingMode OperatingMode
        {
            get { return _mode; }
            set
            {
                _mode = value;
                Action changed = ModeChanged;
                if (changed != null) changed();
            }
        }

        public event EventHandler<OperatingModeChangedEventArgs> OperatingModeChanged
        {
            add
            {
                if (_operatingModeChanged == null) ModeChanged += RaiseOperatingModeChanged;
                _operatingModeChanged += value;
            }
            remove
            {
                _operatingModeChanged -= value;
                if (_operatingModeChanged == null) ModeChanged -= RaiseOperatingModeChanged;
            }
        }

        private void RaiseOperatingModeChanged()
        {
            EventHandler<OperatingModeChangedEventArgs> changed = _operatingModeChanged;
            if (changed != null) changed(this, new OperatingModeChangedEventArgs());
        }

        /// <summary>Ends this object's subscriptions.</summary>
        public void Dispose()
        {
            ModeChanged -= RaiseOperatingModeChanged;
            _operatingModeChanged = null;
        }
    }
}

namespace DRAVEVIO.Robotics.Controllers.ConfigurationDomain
{
    public class ConfigurationDatabase
    {
        private readonly IOBus _bus;

        internal ConfigurationDatabase(IOBus bus)
        {
            _bus = bus;
        }

        /// <summary>Answers { "EIO", "EIO_SIGNAL", name, "Device" } with the signal's device.</summary>
        public string Read(string[] path)
        {
            SignalValue signal = path.Length == 4 && path[0] == "EIO" && path[1] == "EIO_SIGNAL" && path[3] == "Device"
                ? _bus.Find(path[2]) : null;
            if (signal == null)
            {
                throw new ArgumentException("No configuration " + string.Join("/", path));
            }
            return signal.Device;
        }
    }
}

namespace DRAVEVIO.Robotics.Controllers.FileSystemDomain
{
    /// <summary>The controller's disk is the folder named by the setting RPC_CONTROLLER_DISK, by
    /// default ControllerDisk beside the program; a controller path such as "ctrl:/hd0a/x.xml"
    /// or "/hd0a/x.xml" names a file in it. The pendant's local folder is PendantLocal beside the
    /// program.</summary>
    public class FileSystem
    {
        internal static string Disk
        {
            get
            {
                return Directory.CreateDirectory(Environment.GetEnvironmentVariable("RPC_CONTROLLER_DISK")
                    ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ControllerDisk")).FullName;
            }
        }

        public string RemoteDirectory
        {
            get
            {
                Directory.CreateDirectory(LocalPath("/hd0a/HOME"));
                return "/hd0a/HOME";
            }
        }

        public string LocalDirectory
        {
            get { return Directory.CreateDirectory(Path.Combine(Path.GetDirectoryName(typeof(FileSystem).Assembly.Location), "PendantLocal")).FullName; }
        }

        /// <summary>Copies a local file to the controller's disk.</summary>
        public void PutFile(string localFile, string remoteFile)
        {
            string target = LocalPath(remoteFile);
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(localFile, target, true);
        }

        /// <summary>Copies a file of the controller's disk to a local file.</summary>
        public void GetFile(string remoteFile, string localFile)
        {
            File.Copy(LocalPath(remoteFile), localFile, true);
        }

        internal static string LocalPath(string controllerPath)
        {
            string path = controllerPath.StartsWith("ctrl:") ? controllerPath.Substring(5) : controllerPath;
            return Path.Combine(Disk, path.TrimStart('/'));
        }

        internal static string ControllerPath(string localPath)
        {
            return "/" + localPath.Substring(Disk.Length).TrimStart(Path.DirectorySeparatorChar).Replace(Path.DirectorySeparatorChar, '/');
        }
    }
}
