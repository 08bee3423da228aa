using DRAVEVIO.Robotics.Tps.Windows.Forms;
using System;
using System.Windows.Forms;
using DRAVEVIO.Robotics.AW.PowerSources.RPC.Base;

namespace DRAVEVIO.Robotics.AW.PowerSources.RPC.Settings 
{
	/// <summary>
	/// Settings view: selection of the arc system and display of the software versions.
	/// </summary>
	public partial class view_Settings : IntegratedPSRPCBaseDialog 
	{
        /// <summary>
        /// Created in the constructor and released in Dispose.
        /// </summary>
        private DeviceNetManager _deviceNetManager;

		#region Constructors
		public view_Settings()
		{
            //
			// Required to set all sizes etc according to designer.
            //
			InitializeComponent();
            // Creates an instance of the DeviceNetManager-class.
            this._deviceNetManager = new DeviceNetManager();

            // Any exception in the selection setup gives one generic message, and construction
            // still completes.
            try
            {
                //
                // Sets bitmap to initial position
                //
                pictureBox1.BringToFront();

                //
                // Shows the selected arc system.
                //
                _tlRobIndex.Text = ResourceManager.GetString("RPC_TXT_TITLE_ARCSYS") + "_" + RobIndex.ToString();
            
            
                _byteRob = RobIndex;
                // Any RobIndex other than 1 to 4 leaves every radio button unchecked.
                switch (_byteRob) 
                {
                    case 1:
                        radioButton1.Checked = true;
                        break;
                    case 2:
                        radioButton2.Checked = true;
                        break;
                    case 3:
                        radioButton3.Checked = true;
                        break;
                    case 4:
                        radioButton4.Checked = true;
                        break;
                }

                // bArcSys needs at least four entries. A shorter array throws, which the catch
                // below turns into the generic init message, leaving later buttons at their
                // designer visibility.
                bool[] bArcSys = GetArcSys();
                radioButton1.Visible = bArcSys[0];
                radioButton2.Visible = bArcSys[1];
                radioButton3.Visible = bArcSys[2];
                radioButton4.Visible = bArcSys[3];
            }
            catch
            {
                GTPUMessageBox.Show(this, null, "Error in init settings");
            }
            // Called outside the try so the version fields are filled even when init fails.
            // GetSWVersions handles its own exceptions.
            GetSWVersions();
        }
        #endregion

        #region Event_Functions
        /// <summary>
        /// Event function for menuItem3 (Apply)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItem3_Click(object sender, System.EventArgs e) 
        {

            // Apply re-reads the versions on every press, so a failed read shows the error message
            // each time.
            GetSWVersions();
            _tbInVer.Refresh();
            _tbPSVer.Refresh();
            _tbPaVer.Refresh();


            if (radioButton1.Checked) 
            {
                _byteRob = 1;
            }
            else if (radioButton2.Checked) 
            {
                _byteRob = 2;
            }
            else if (radioButton3.Checked) 
            {
                _byteRob = 3;
            }
            else 
            {
                _byteRob = 4;
            }
            // If no radio button is checked, the else branch selects arc system 4. This happens
            // when RobIndex was outside 1..4 at construction.
            RobIndex = _byteRob;
            _tlRobIndex.Text = "ARC_" + RobIndex.ToString();
        }
        /// <summary>
        /// Event function for menuItem2 (Cancel)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItem2_Click(object sender, System.EventArgs e) 
        {
            CloseMe();
        }
        /// <summary>
        /// Event function for menuItem1 (Ok)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItem1_Click(object sender, System.EventArgs e) 
        {
            if (radioButton1.Checked) 
            {
                _byteRob = 1;
            }
            else if (radioButton2.Checked) 
            {
                _byteRob = 2;
            }
            else if (radioButton3.Checked) 
            {
                _byteRob = 3;
            }
            else 
            {
                _byteRob = 4;
            }
            // Same mapping as Apply, so an empty selection also stores 4 here.
            RobIndex = _byteRob;
            CloseMe();
        }


        #endregion

        #region Private_Functions
        /// <summary>
        /// Reads the software versions from the power source and shows them.
        /// If the reading fails, a message is shown and the fields are set to "Null".
        /// </summary>        
        private void GetSWVersions() 
        {        
            try 
            {
                // Buffert to receive SW-versions
                string[] sVersions = new string[3];
                // Only the exact string "true" counts as success. Any other result shows the
                // message and sets all three fields to "Null".
                if (_deviceNetManager.GetSoftwareVersions(out sVersions) == "true") 
                {
                    _tbPSVer.Text = sVersions[0];
                    _tbPaVer.Text = sVersions[1];
                    _tbInVer.Text = sVersions[2];
                }
                else 
                {
                    GTPUMessageBox.Show(this, null, ResourceManager.GetString("RPC_MSG_ERRINGETSWV"));
                    _tbPSVer.Text = "Null";
                    _tbPaVer.Text = "Null";
                    _tbInVer.Text = "Null";
                }
            }
            catch 
            {
                //do nothing
            }
        }
        #endregion
    }
}
