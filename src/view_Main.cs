/*
 * Shows the main menu for the RPC pages, where four buttons each open a sub-view (job manager,
 * monitor, settings, backup/restore) that is disposed when it closes. The constructor and every
 * paint read four flags from GetArcSys. If any flag is set, the robot title label is filled in; if
 * none is set, a configuration error box is shown, at most once, through _isConfigErrShown. The
 * view also opens a Controller and watches its operating mode and the digital signal
 * "doRpc<RobIndex>Start". Auto mode, or that signal reading 1, opens the monitor through
 * ShowMonitorView. Dispose releases the controller, the signal and any sub-view still referenced.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using DRAVEVIO.Robotics.Tps.Taf;
using DRAVEVIO.Robotics.Tps.Windows.Forms;
using System.Drawing;
using DRAVEVIO.Robotics.AW.PowerSources.RPC.Base;

using DRAVEVIO.Robotics.Controllers;
using DRAVEVIO.Robotics.Controllers.IOSystemDomain;


namespace DRAVEVIO.Robotics.AW.PowerSources.RPC
{
    /// <summary>
    /// Summary description for view_Main.
    /// </summary>
    public class view_Main : IntegratedPSRPCBaseDialog, ITpsViewSetup, ITpsViewActivation
    {
        //--------------------------------
        //Item1 : IntegratedPS define
        //--------------------------------
        private DRAVEVIO.Robotics.Tps.Windows.Forms.Button _btnJobManager;
        private DRAVEVIO.Robotics.Tps.Windows.Forms.Button _btnMonitor;
        private DRAVEVIO.Robotics.Tps.Windows.Forms.Button _btnSettings;
        private DRAVEVIO.Robotics.Tps.Windows.Forms.Button _btnBackupRestore;
        private DRAVEVIO.Robotics.Tps.Windows.Forms.PictureBox _picBanner;
        private DRAVEVIO.Robotics.Tps.Windows.Forms.TextBox _tbJobManager;
        private DRAVEVIO.Robotics.Tps.Windows.Forms.TextBox _tbMonitor;
        private DRAVEVIO.Robotics.Tps.Windows.Forms.TextBox _tbSettings;
        private DRAVEVIO.Robotics.Tps.Windows.Forms.TextBox _tbBackupRestore;

        /// <summary>
        /// Each field holds the view most recently opened by its button; its Closed handler
        /// disposes it but leaves the field set.
        /// </summary>
        private JobManager.view_JobManager      _viewJobManager;
        private Monitor.view_Monitor            _viewMonitor;
        private Settings.view_Settings          _viewSettings;
        private BackupRestore.view_BackupRestore _viewBackupRestore;

        private DRAVEVIO.Robotics.Tps.Windows.Forms.PictureBox _picRobLogo;
        
        private DRAVEVIO.Robotics.Tps.Windows.Forms.TpsLabel _tlRob;
        private DRAVEVIO.Robotics.Tps.Windows.Forms.TpsLabel _tlVer;

        //2011-08-04 add for Auto Open RPC
        private Controller _con = null;
        /// <summary>
        /// Signal watched for automatic opening of the monitor; it stays null if the lookup in the
        /// constructor fails.
        /// </summary>
        private DigitalSignal _doWeld = null;
        //2011-08-04 end
        private bool _isConfigErrShown = false;

        public view_Main()
        {
            InitializeComponent();

            //用于显示Arcsys的RPC配置信息在主界面上
            try
            {
                // Only indexes 0 to 3 are read. With RobIndex 2, the title becomes the resource
                // string followed by "_2".
                bool[] curArcsysConfig = GetArcSys();

                if (curArcsysConfig[0] || curArcsysConfig[1] ||
                    curArcsysConfig[2] || curArcsysConfig[3])
                {
                    this._tlRob.Title = ((System.Resources.ResourceManager)ResourceManager).GetString("RPC_TXT_TITLE_ARCSYS") + "_" + RobIndex.ToString();
                }
                else
                {
                    // The flag is set here so the first OnPaint does not show the same box a
                    // second time.
                    GTPUMessageBox.Show(this, null, ((System.Resources.ResourceManager)ResourceManager).GetString("RPC_MSG_CONFIG_ERR"));
                    _isConfigErrShown = true;
                }
                              
                //2011-08-04 add for Auto Open RPC
                _con = new Controller();
                // With RobIndex 1 the signal name is "doRpc1Start". If the lookup or cast throws,
                // the empty catch skips the mode check and both subscriptions, so no automatic
                // opening happens.
                _doWeld = (DigitalSignal)_con.IOSystem.GetSignal("doRpc" + RobIndex.ToString() + "Start");
                // Being in Auto already at construction opens the monitor at once, without waiting
                // for a mode change.
                if (_con.OperatingMode == ControllerOperatingMode.Auto)
                {
                    ShowMonitorView();
                }
                _con.OperatingModeChanged += _con_OperatingModeChanged;
                _doWeld.Changed += _doWeld_Changed;
                //2011-08-04 end
            }
            catch
            {
            }
        }

        /// <summary>
        /// The inherited IsMonitorOn flag keeps a second monitor from opening while one is shown;
        /// _viewMonitor_Closed clears it again.
        /// </summary>
        private void ShowMonitorView()
        {
            if (!IsMonitorOn)
            {
                IsMonitorOn = true;
                this._viewMonitor = new DRAVEVIO.Robotics.AW.PowerSources.RPC.Monitor.view_Monitor();
                this._viewMonitor.ShowMe(this);
                this._viewMonitor.Closed += new EventHandler(_viewMonitor_Closed);
            }                
        }
        //2011-08-04 add for Auto Open RPC
        private void _doWeld_Changed(object sender, SignalChangedEventArgs e)
        {
            // Invoke runs the handler on the control's thread, so the monitor view is created on
            // the UI thread whatever thread raised the signal event.
            this.Invoke(new EventHandler(WeldSignalChanged), sender, e);
        }

        private void WeldSignalChanged(object sender, EventArgs e)
        {
            // Only a value of 1 opens the monitor; a change back to 0 does nothing.
            if (_doWeld.Value == 1)
            {
                ShowMonitorView();
            }
        }

        private void _con_OperatingModeChanged(object sender, OperatingModeChangedEventArgs e)
        {
            // Marshalled through Invoke for the same reason as the signal handler.
            this.Invoke(new EventHandler(OperatingModeChanged), sender, e);
        }

        private void OperatingModeChanged(object sender, EventArgs e)
        {
            if (_con.OperatingMode == ControllerOperatingMode.Auto)
            {
                ShowMonitorView();
            }
        }
        //2011-08-04 add end


        //用于显示Arcsys的RPC配置信息在主界面上
        protected override void OnPaint(PaintEventArgs e)
        {
            // The title check runs again on every paint, so the header follows configuration
            // changes; with no flag set, the error box comes up once only, not on each repaint.
            base.OnPaint(e);

            // Reads the flags again on each paint, the same way the constructor does.
            bool[] curArcsysConfig = GetArcSys();

            if (curArcsysConfig[0] || curArcsysConfig[1] ||
                curArcsysConfig[2] || curArcsysConfig[3])
            {
                this._tlRob.Title = ((System.Resources.ResourceManager)ResourceManager).GetString("RPC_TXT_TITLE_ARCSYS") + "_" + RobIndex.ToString();
            }
            else if (!_isConfigErrShown)
            {
                _isConfigErrShown = true;
                GTPUMessageBox.Show(this, null, ((System.Resources.ResourceManager)ResourceManager).GetString("RPC_MSG_CONFIG_ERR"));
            }
        }

        #region Dispose

        /// <summary>
        /// The IsDisposed guard makes a second call a no-op. The finally block runs base.Dispose
        /// even if releasing one of the fields throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!IsDisposed)
            {
                try
                {
                    if (_con != null)
                    {
                        _con.Dispose();
                        _con = null;
                    }
                    if (_doWeld != null)
                    {
                        _doWeld.Dispose();
                        _doWeld = null;
                    }
                    if (_viewJobManager != null)
                    {
                        _viewJobManager.Dispose();
                        _viewJobManager = null;
                    }
                    if (_viewMonitor != null)
                    {
                        _viewMonitor.Dispose();
                        _viewMonitor = null;
                    }
                    if (_viewSettings != null)
                    {
                        _viewSettings.Dispose();
                        _viewSettings = null;
                    }
                    if (_viewBackupRestore != null)
                    {
                        _viewBackupRestore.Dispose();
                        _viewBackupRestore = null;
                    }
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
        }
        #endregion

        #region Windows Forms Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(view_Main));
            this._btnJobManager = new DRAVEVIO.Robotics.Tps.Windows.Forms.Button();
            this._btnMonitor = new DRAVEVIO.Robotics.Tps.Windows.Forms.Button();
            this._btnSettings = new DRAVEVIO.Robotics.Tps.Windows.Forms.Button();
            this._btnBackupRestore = new DRAVEVIO.Robotics.Tps.Windows.Forms.Button();
            this._picBanner = new DRAVEVIO.Robotics.Tps.Windows.Forms.PictureBox();
            this._tbJobManager = new DRAVEVIO.Robotics.Tps.Windows.Forms.TextBox();
            this._tbMonitor = new DRAVEVIO.Robotics.Tps.Windows.Forms.TextBox();
            this._tbSettings = new DRAVEVIO.Robotics.Tps.Windows.Forms.TextBox();
            this._tbBackupRestore = new DRAVEVIO.Robotics.Tps.Windows.Forms.TextBox();
            this._picRobLogo = new DRAVEVIO.Robotics.Tps.Windows.Forms.PictureBox();
            this._tlRob = new DRAVEVIO.Robotics.Tps.Windows.Forms.TpsLabel();
            this._tlVer = new DRAVEVIO.Robotics.Tps.Windows.Forms.TpsLabel();
            this.SuspendLayout();
            // 
            // _btnJobManager
            // 
            this._btnJobManager.BackColor = System.Drawing.SystemColors.ControlLight;
            this._btnJobManager.BackgroundImage = null;
            this._btnJobManager.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._btnJobManager.Font = DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this._btnJobManager.Image = ((System.Drawing.Image)(resources.GetObject("_btnJobManager.Image")));
            this._btnJobManager.Location = new System.Drawing.Point(50, 160);
            this._btnJobManager.Size = new System.Drawing.Size(96, 96);
            this._btnJobManager.TabIndex = 0;
            this._btnJobManager.Text = "";
            this._btnJobManager.TextAlign = DRAVEVIO.Robotics.Tps.Windows.Forms.ContentAlignmentDRAVEVIO.TopLeft;
            this._btnJobManager.Click += new System.EventHandler(this._btnJobManager_Click);
            // 
            // _btnMonitor
            // 
            this._btnMonitor.BackColor = System.Drawing.SystemColors.ControlLight;
            this._btnMonitor.BackgroundImage = null;
            this._btnMonitor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._btnMonitor.Font = DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this._btnMonitor.Image = ((System.Drawing.Image)(resources.GetObject("_btnMonitor.Image")));
            this._btnMonitor.Location = new System.Drawing.Point(196, 160);
            this._btnMonitor.Size = new System.Drawing.Size(96, 96);
            this._btnMonitor.TabIndex = 0;
            this._btnMonitor.Text = "";
            this._btnMonitor.TextAlign = DRAVEVIO.Robotics.Tps.Windows.Forms.ContentAlignmentDRAVEVIO.TopLeft;
            this._btnMonitor.Click += new System.EventHandler(this._btnMonitor_Click);
            // 
            // _btnSettings
            // 
            this._btnSettings.BackColor = System.Drawing.SystemColors.ControlLight;
            this._btnSettings.BackgroundImage = null;
            this._btnSettings.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._btnSettings.Font = DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this._btnSettings.Image = ((System.Drawing.Image)(resources.GetObject("_btnSettings.Image")));
            this._btnSettings.Location = new System.Drawing.Point(343, 160);
            this._btnSettings.Size = new System.Drawing.Size(96, 96);
            this._btnSettings.TabIndex = 0;
            this._btnSettings.Text = "";
            this._btnSettings.TextAlign = DRAVEVIO.Robotics.Tps.Windows.Forms.ContentAlignmentDRAVEVIO.TopLeft;
            this._btnSettings.Click += new System.EventHandler(this._btnSettings_Click);
            // 
            // _btnBackupRestore
            // 
            this._btnBackupRestore.BackColor = System.Drawing.SystemColors.ControlLight;
            this._btnBackupRestore.BackgroundImage = null;
            this._btnBackupRestore.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._btnBackupRestore.Font = DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this._btnBackupRestore.Image = ((System.Drawing.Image)(resources.GetObject("_btnBackupRestore.Image")));
            this._btnBackupRestore.Location = new System.Drawing.Point(489, 160);
            this._btnBackupRestore.Size = new System.Drawing.Size(96, 96);
            this._btnBackupRestore.TabIndex = 0;
            this._btnBackupRestore.Text = "";
            this._btnBackupRestore.TextAlign = DRAVEVIO.Robotics.Tps.Windows.Forms.ContentAlignmentDRAVEVIO.TopLeft;
            this._btnBackupRestore.Click += new System.EventHandler(this._btnBackupRestore_Click);
            // 
            // _picBanner
            // 
            this._picBanner.Image = ((System.Drawing.Image)(((System.Resources.ResourceManager)ResourceManager).GetObject("RPC_IMAGE_MAIN_BANNER")));
            this._picBanner.Location = new System.Drawing.Point(134, 70);
            this._picBanner.Size = new System.Drawing.Size(370, 50);
            this._picBanner.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this._picBanner.TabIndex = 1;
            // 
            // _tbJobManager
            // 
            this._tbJobManager.CaretVisible = false;
            this._tbJobManager.Font = DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this._tbJobManager.Location = new System.Drawing.Point(38, 280);
            this._tbJobManager.Multiline = true;
            this._tbJobManager.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this._tbJobManager.SelectionLength = 0;
            this._tbJobManager.SelectionStart = 0;
            this._tbJobManager.SelectionVisible = false;
            this._tbJobManager.Size = new System.Drawing.Size(120, 60);
            this._tbJobManager.TabIndex = 1;
            this._tbJobManager.Text = ((System.Resources.ResourceManager)ResourceManager).GetString("RPC_TXT_MAIN_BTN_JOBMANAGER");
            this._tbJobManager.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._tbJobManager.WordWrap = true;
            // 
            // _tbMonitor
            // 
            this._tbMonitor.CaretVisible = false;
            this._tbMonitor.Font = DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this._tbMonitor.Location = new System.Drawing.Point(184, 280);
            this._tbMonitor.Multiline = true;
            this._tbMonitor.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this._tbMonitor.SelectionLength = 0;
            this._tbMonitor.SelectionStart = 0;
            this._tbMonitor.SelectionVisible = false;
            this._tbMonitor.Size = new System.Drawing.Size(120, 60);
            this._tbMonitor.TabIndex = 1;
            this._tbMonitor.Text = ((System.Resources.ResourceManager)ResourceManager).GetString("RPC_TXT_MAIN_BTN_MONITOR");
            this._tbMonitor.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._tbMonitor.WordWrap = true;
            // 
            // _tbSettings
            // 
            this._tbSettings.CaretVisible = false;
            this._tbSettings.Font = DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this._tbSettings.Location = new System.Drawing.Point(331, 280);
            this._tbSettings.Multiline = true;
            this._tbSettings.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this._tbSettings.SelectionLength = 0;
            this._tbSettings.SelectionStart = 0;
            this._tbSettings.SelectionVisible = false;
            this._tbSettings.Size = new System.Drawing.Size(120, 60);
            this._tbSettings.TabIndex = 1;
            this._tbSettings.Text = ((System.Resources.ResourceManager)ResourceManager).GetString("RPC_TXT_MAIN_BTN_SETTINGS");
            this._tbSettings.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._tbSettings.WordWrap = true;
            // 
            // _tlRob
            // 
            this._tlRob.Font = DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font11b;
            this._tlRob.Location = new System.Drawing.Point(465, 2);
            this._tlRob.Size = new System.Drawing.Size(130, 22);
            this._tlRob.TabIndex = 7;
            this._tlRob.TextAlignment = System.Drawing.ContentAlignment.TopRight;
            // 
            // _tlVer
            // 
            this._tlVer.Font = DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font10b;
            this._tlVer.Location = new System.Drawing.Point(594, 368);
            this._tlVer.Size = new System.Drawing.Size(46, 22);
            this._tlVer.TabIndex = 13;
            this._tlVer.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            this._tlVer.Title = "v2.0";
            // 
            // _picRobLogo
            // 
            this._picRobLogo.Image = ((System.Drawing.Image)(((System.Resources.ResourceManager)ResourceManager).GetObject("RPC_IMAGE_ROB")));
            this._picRobLogo.Location = new System.Drawing.Point(602, 0);
            this._picRobLogo.Size = new System.Drawing.Size(24, 24);
            this._picRobLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this._picRobLogo.TabIndex = 8;
            // 
            // _tbBackupRestore
            // 
            this._tbBackupRestore.CaretVisible = false;
            this._tbBackupRestore.Font = DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this._tbBackupRestore.Location = new System.Drawing.Point(462, 280);
            this._tbBackupRestore.Multiline = true;
            this._tbBackupRestore.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this._tbBackupRestore.SelectionLength = 0;
            this._tbBackupRestore.SelectionStart = 0;
            this._tbBackupRestore.SelectionVisible = false;
            this._tbBackupRestore.Size = new System.Drawing.Size(150, 60);
            this._tbBackupRestore.TabIndex = 1;
            this._tbBackupRestore.Text = ((System.Resources.ResourceManager)ResourceManager).GetString("RPC_TXT_MAIN_BTN_BACKUPRESTORE");
            this._tbBackupRestore.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._tbBackupRestore.WordWrap = true;
            // 
            // view_Main
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this._tbBackupRestore);
            this.Controls.Add(this._tbSettings);
            this.Controls.Add(this._tbMonitor);
            this.Controls.Add(this._tbJobManager);
            this.Controls.Add(this._picBanner);
            this.Controls.Add(this._btnBackupRestore);
            this.Controls.Add(this._btnSettings);
            this.Controls.Add(this._btnMonitor);
            this.Controls.Add(this._btnJobManager);
            this.Controls.Add(this._picRobLogo);
            this.Controls.Add(this._tlRob);
            this.Controls.Add(this._tlVer);
            this.Size = new System.Drawing.Size(640, 390);
            this.Text = ((System.Resources.ResourceManager)ResourceManager).GetString("RPC_TXT_MAIN_TITLE");
            this.Controls.SetChildIndex(this._btnJobManager, 0);
            this.Controls.SetChildIndex(this._btnMonitor, 0);
            this.Controls.SetChildIndex(this._btnSettings, 0);
            this.Controls.SetChildIndex(this._btnBackupRestore, 0);
            this.Controls.SetChildIndex(this._picBanner, 0);
            this.Controls.SetChildIndex(this._tbJobManager, 0);
            this.Controls.SetChildIndex(this._tbMonitor, 0);
            this.Controls.SetChildIndex(this._tbSettings, 0);
            this.Controls.SetChildIndex(this._tbBackupRestore, 0);
            this.Controls.SetChildIndex(this._picRobLogo, 0);
            this.Controls.SetChildIndex(this._tlRob, 0);
            this.Controls.SetChildIndex(this._tlVer, 0);
            this.ResumeLayout(false);
        }
        #endregion

        #region =========== Methods ==============

        /// <summary>
        /// The view-setup and activation hooks do no work; Install returns false.
        /// </summary>
        void ITpsViewSetup.Uninstall()
        {
        }

        bool ITpsViewSetup.Install(object sender, object data)
        {
            return false;
        }

        void ITpsViewActivation.Deactivate()
        {
        }

        void ITpsViewActivation.Activate()
        {
        }

        #endregion

        #region ======== Events ========

        private void _btnJobManager_Click(object sender, EventArgs e)
        {
            // A new view is created on each click, replacing the previous reference.
            _viewJobManager = new DRAVEVIO.Robotics.AW.PowerSources.RPC.JobManager.view_JobManager();
            _viewJobManager.ShowMe(this);
            _viewJobManager.Closed +=new EventHandler(_viewJobManager_Closed);
        }

        private void _viewJobManager_Closed(object sender, EventArgs e)
        {
            // Detaching the handler before disposing stops the closed view from keeping this
            // handler attached.
            _viewJobManager.Closed -= new EventHandler(_viewJobManager_Closed);
            _viewJobManager.Dispose();
        }

        private void _btnMonitor_Click(object sender, EventArgs e)
        {
            // Unlike ShowMonitorView, this path sets IsMonitorOn without checking it first.
            this.IsMonitorOn = true;
            _viewMonitor = new DRAVEVIO.Robotics.AW.PowerSources.RPC.Monitor.view_Monitor();
            _viewMonitor.ShowMe(this);
            _viewMonitor.Closed += new EventHandler(_viewMonitor_Closed);
        }

        private void _viewMonitor_Closed(object sender, EventArgs e)
        {
            // Clearing the flag lets a later Auto mode change or weld signal open a new monitor.
            this.IsMonitorOn = false;
            
            //2011-08 add for Auto Open RPC
            if (_con.OperatingMode == ControllerOperatingMode.Auto)
            {
                // In Auto mode, closing the monitor also closes this main view. The unsubscribe
                // and dispose below still run afterwards.
                this.CloseMe();
            }
            //2011-08 add end
            _viewMonitor.Closed -= new EventHandler(_viewMonitor_Closed);
            _viewMonitor.Dispose();
        }

        private void _btnSettings_Click(object sender, EventArgs e)
        {            
            _viewSettings = new DRAVEVIO.Robotics.AW.PowerSources.RPC.Settings.view_Settings();
            _viewSettings.ShowMe(this);
            _viewSettings.Closed+=new EventHandler(_viewSettings_Closed);
        }

        private void _viewSettings_Closed(object sender,EventArgs e)
        {
            //2011-08-04 add for Auto Open RPC
            // As in the constructor, a missing signal leaves automatic opening switched off.
            try
            {
                // The signal is looked up again after the settings view closes, using the current
                // RobIndex. The old handler is removed first so a repeated lookup never leaves two
                // subscriptions.
                if (_doWeld != null)
                    _doWeld.Changed -= _doWeld_Changed;
                // If this throws, the old signal keeps its place in _doWeld but no longer has the
                // handler attached.
                _doWeld = (DigitalSignal)_con.IOSystem.GetSignal("doRpc" + RobIndex.ToString() + "Start");
                _doWeld.Changed += _doWeld_Changed;
            }
            catch
            {
            }
            //2011-08-04 end

            _viewSettings.Closed -= _viewSettings_Closed;
            // The field keeps the disposed view until the next button click replaces it.
            _viewSettings.Dispose();
        }

        private void _btnBackupRestore_Click(object sender, EventArgs e)
        {
            // This follows the same create, show and subscribe pattern as the other buttons.
            this._viewBackupRestore = new DRAVEVIO.Robotics.AW.PowerSources.RPC.BackupRestore.view_BackupRestore();
            this._viewBackupRestore.ShowMe(this);
            this._viewBackupRestore.Closed += new EventHandler(_viewBackupRestore_Closed);
        }

        private void _viewBackupRestore_Closed(object sender, EventArgs e)
        {
            // Unsubscribing before Dispose matches the other close handlers.
            this._viewBackupRestore.Closed -= new EventHandler(_viewBackupRestore_Closed);
            this._viewBackupRestore.Dispose();
        }
        #endregion
    }
}
