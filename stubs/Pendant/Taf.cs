// Stand-in for the teach pendant SDK (not the real SDK): the view interfaces that the pendant host
// calls, the resource manager over a texts assembly, and the loader of that assembly.
using System;
using System.IO;
using System.Reflection;
using System.Resources;

namespace DRAVEVIO.Robotics.Tps.Taf
{
    /// <summary>Called by the pendant host when it installs and removes a view.</summary>
    public interface ITpsViewSetup
    {
        bool Install(object sender, object data);
        void Uninstall();
    }

    /// <summary>Called by the pendant host when a view comes to the front or leaves it.</summary>
    public interface ITpsViewActivation
    {
        void Activate();
        void Deactivate();
    }
}

namespace DRAVEVIO.Robotics.Tps.Resources
{
    /// <summary>A resource manager over the resources of the given assembly.</summary>
    public class TpsResourceManager : ResourceManager
    {
        public TpsResourceManager(string baseName, Assembly assembly) : base(baseName, assembly)
        {
        }
    }
}

namespace DRAVEVIO.Robotics.Taf.Base
{
    public static class TafAssembly
    {
        /// <summary>Loads the named assembly from the folder that the pendant's own assemblies are in.</summary>
        public static Assembly Load(string fileName)
        {
            return Assembly.LoadFrom(Path.Combine(Path.GetDirectoryName(typeof(TafAssembly).Assembly.Location), fileName));
        }
    }
}
