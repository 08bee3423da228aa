/*
 * Serves as the abstract base for the RPC dialogs: its constructor loads localized strings from a
 * satellite assembly and exposes them through ResourceManager. Robot index, filters, frame ID,
 * voltage, current and the monitor flag live in static fields behind protected properties, so a
 * value set in one dialog is seen by every other dialog in the process. GetArcSys reports which of
 * four arc systems are configured.
 */
using DRAVEVIO.Robotics.Tps;

using DRAVEVIO.Robotics.Tps.Resources;
using DRAVEVIO.Robotics.Tps.Windows.Forms;

using DRAVEVIO.Robotics.Controllers;
using DRAVEVIO.Robotics.Controllers.IOSystemDomain;
using System.Resources;
using DRAVEVIO.Robotics.Taf.Base;

namespace DRAVEVIO.Robotics.AW.PowerSources.RPC.Base
{
  public abstract class IntegratedPSRPCBaseDialog : TpsForm
  {

     /// <summary>
     /// These statics are shared by all dialog instances and keep their values for the life of the
     /// process.
     /// </summary>
     private static string _strFilter = "General";

     /// <summary>
     /// Because this starts at 1, view_backup names its default file Backup_RPC1_... until some
     /// dialog sets RobIndex.
     /// </summary>
     private static byte _byteRob = 1;

     private static byte _byteFrameID = 0;

     private static string _strFilterP = "1-MIG";

     private static double _nVoltage = 0;

     private static double _nCurrent = 0;

     private static bool _isMonitorOn = false;
     
     #region Variables
     private TpsResourceManager _tpsResMan;

     #endregion

     /// <summary>
     /// The constructor of the dialog
     /// </summary>
     public IntegratedPSRPCBaseDialog() 
     {
     
        // Create the resource manager to the satellite assembly
        try
        {
              // If this load throws, _tpsResMan stays null and GetArcSys is skipped.
              _tpsResMan = new TpsResourceManager( "DRAVEVIO.Robotics.AW.PowerSources.RPC.strings", 
                 TafAssembly.Load("TpsViewRPCIntegratedTexts.dll") ) ;
          GetArcSys();
        } 
        catch
        {
          // The key is shown as literal text because no resource manager can be relied on at this
          // point.
          GTPUMessageBox.Show((System.Windows.Forms.Control)null, null, "RPC_MSG_RESOURCE_ERR");
        }

	   }
     
     #region  Utility Functions
     
     #region Communication management

     /// <summary>
     /// Shows a message that the communication was lost.
     /// </summary>
     protected void DisplayCommunicationLostMessage()
     {
        // Show the message.
        GTPUMessageBox.Show((System.Windows.Forms.Control)null, null, ((System.Resources.ResourceManager)(this._tpsResMan)).GetString("RPC_MSG_COMMUNICATION_LOST"));
     }

     /// <summary>
     /// Returns four flags, where index i-1 stands for arc system i. A flag is true when the Device
     /// attribute of EIO_SIGNAL aoRPC&lt;i&gt;VolTrim reads RpcArcDN&lt;i&gt;; for example,
     /// aoRPC2VolTrim on RpcArcDN2 sets element 1. A read that throws gives false for that entry
     /// only.
     /// </summary>
     protected bool[] GetArcSys()
     {
        Controller controller = new Controller();
        bool[] SR4 = new bool[4];
        for (int i = 1; i <= 4; i++)
        {
          try
          {
            SR4[i-1] = (controller.Configuration.Read(new string[] { "EIO", "EIO_SIGNAL", "aoRPC" + i.ToString() + "VolTrim", "Device" }) == "RpcArcDN" + i.ToString());
          }
          catch
          {
            SR4[i-1] = false;
          }
        }
        return SR4;
     }

     #endregion

     #region Properties

     protected DRAVEVIO.Robotics.Tps.Resources.TpsResourceManager ResourceManager 
     {
        get { return _tpsResMan;}
     }

     protected string FilterIndex
     {
       get{return _strFilter;}
       set{_strFilter = value;}
     }

     /// <summary>
     /// view_backup uses this in its title label and its backup file names.
     /// </summary>
     protected byte RobIndex 
     {
        get { return _byteRob; }
        set { _byteRob = value; }
     }

     protected byte GlobelFrameID 
     {
        get { return _byteFrameID; }
        set { _byteFrameID = value; }
     }

     protected string FilterIndexP
     {
       get{return _strFilterP;}
       set{_strFilterP = value;}
     }

     protected double nVoltage 
     {
        get { return _nVoltage; }
        set { _nVoltage = value; }
     }

     protected double nCurrent 
     {
        get { return _nCurrent; }
        set { _nCurrent = value; }
     }

     protected bool IsMonitorOn
     {
        get { return _isMonitorOn; }
        set { _isMonitorOn = value; }
     }

     #endregion

     #endregion
    }
}
