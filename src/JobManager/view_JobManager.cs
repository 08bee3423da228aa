/*
 * Lists the parameters of one memory channel (job) read from a power source through
 * DeviceNetManager, lets the user change them in place, and saves, creates or deletes jobs.
 * RefreshCB fills the job combo from the device's availability string. Selecting a job runs
 * RefreshLV, which loads that job's table and adds one row for each key that both the chosen
 * filter group and the welding-process group in _paraDef mark "1". The plus/minus menus, the
 * numeric keypad, the ON/OFF and process drop-downs and the program-number selector all write the
 * row's value column and the matching key in _hashMemoryChannelModified, and Save sends that whole
 * table back. Each row keeps its table key in a zero-width sixth column (SubItems[5]), which every
 * edit path uses to find its entry. DeviceNetManager calls report success with the string "true";
 * any other string is shown to the user as an error.
 */
using System;
using DRAVEVIO.Robotics.Tps.Windows.Forms;
using DRAVEVIO.Robotics.AW.PowerSources.RPC.Base;

namespace DRAVEVIO.Robotics.AW.PowerSources.RPC.JobManager

{
	public class view_JobManager : IntegratedPSRPCBaseDialog, DRAVEVIO.Robotics.Tps.Taf.ITpsViewSetup, DRAVEVIO.Robotics.Tps.Taf.ITpsViewActivation
	{
		private DRAVEVIO.Robotics.Tps.Windows.Forms.MenuItem menu_operate;
		private DRAVEVIO.Robotics.Tps.Windows.Forms.MenuItem menu_Save;
		private DRAVEVIO.Robotics.Tps.Windows.Forms.MenuItem menu_filter;
		private DRAVEVIO.Robotics.Tps.Windows.Forms.MenuItem menu_plus;
		private DRAVEVIO.Robotics.Tps.Windows.Forms.MenuItem menu_minus;
		private DRAVEVIO.Robotics.Tps.Windows.Forms.MenuItem menu_cancel;
		private DRAVEVIO.Robotics.Tps.Windows.Forms.MenuItem menu_refresh;
		private DRAVEVIO.Robotics.Tps.Windows.Forms.ListView lv_MemoryChannel;
		private DRAVEVIO.Robotics.Tps.Windows.Forms.TpsLabel tl_JobNumber;
		private DRAVEVIO.Robotics.Tps.Windows.Forms.TpsLabel tl_Increment;
		private DRAVEVIO.Robotics.Tps.Windows.Forms.ComboBox cb_JobNumber;
		private DRAVEVIO.Robotics.Tps.Windows.Forms.ComboBox cb_Increment;
		private DRAVEVIO.Robotics.Tps.Windows.Forms.ColumnHeader columnHeader1;
		private DRAVEVIO.Robotics.Tps.Windows.Forms.ColumnHeader columnHeader2;
		private DRAVEVIO.Robotics.Tps.Windows.Forms.ColumnHeader columnHeader3;
		private DRAVEVIO.Robotics.Tps.Windows.Forms.ColumnHeader columnHeader4;
		private DRAVEVIO.Robotics.Tps.Windows.Forms.ColumnHeader columnHeader5;
		private DRAVEVIO.Robotics.Tps.Windows.Forms.ColumnHeader columnHeader6;
		private DRAVEVIO.Robotics.Tps.Windows.Forms.MenuItem menu_numpad;
		private DRAVEVIO.Robotics.Tps.Windows.Forms.MenuItem menu_New;
		private DRAVEVIO.Robotics.Tps.Windows.Forms.MenuItem menu_Delete;
		/// <summary>
		/// Link to the power source, created before InitializeComponent and released in Dispose;
		/// its calls return "true" on success and error text otherwise.
		/// </summary>
		private DRAVEVIO.Robotics.AW.PowerSources.RPC.Base.DeviceNetManager	_deviceNetManager=null;
		/// <summary>
		/// Job table as last read by RefreshLV; RefreshLVbasedonHashtable reads displayed values
		/// from it.
		/// </summary>
		private System.Collections.Hashtable	_hashMemoryChannel=null; 
		/// <summary>
		/// Table that Save sends. After a successful RefreshLV it is the same Hashtable object as
		/// _hashMemoryChannel, so edits written here are also seen through that field.
		/// </summary>
		private System.Collections.Hashtable	_hashMemoryChannelModified=null; 
		private DRAVEVIO.Robotics.Tps.Windows.Forms.AlphaPad	_alphapad_newjob=null;
		/// <summary>
		/// Job number typed in the New dialog, kept in a field because the overwrite confirmation
		/// answers through a callback before Newajob uses it.
		/// </summary>
		private byte							_byteNewJobNumber=0;
		private DRAVEVIO.Robotics.Tps.Windows.Forms.MenuItem menu_filter1;
		private DRAVEVIO.Robotics.Tps.Windows.Forms.MenuItem menu_filter2;
		private DRAVEVIO.Robotics.Tps.Windows.Forms.MenuItem menu_filter3;
		/// <summary>
		/// Holds the per-key filter, range and unit tables; RefreshLV and the process drop-down
		/// rewrite its "Dynamic" range.
		/// </summary>
		private DRAVEVIO.Robotics.AW.PowerSources.RPC.Base.ParaDefinition		_paraDef=null;
		private DRAVEVIO.Robotics.Tps.Windows.Forms.TpsLabel _tlRobIndex;
		private DRAVEVIO.Robotics.Tps.Windows.Forms.PictureBox pictureBox1;
		private view_SynSelection _viewSyn=null;
		/// <summary>
		/// ON/OFF editor laid over the selected switch row; hidden until func_Modify_Para positions
		/// it.
		/// </summary>
		private DRAVEVIO.Robotics.Tps.Windows.Forms.ComboBox _comboBoxinLV=null;
		/// <summary>
		/// MIG / 1-MIG / WISE editor laid over the WeldingProcess row.
		/// </summary>
		private DRAVEVIO.Robotics.Tps.Windows.Forms.ComboBox _comboBoxinLVProcess=null;
		private DRAVEVIO.Robotics.Tps.Controls.TpsCtrlNumPadWrapper _numpadWrapper=null;
		/// <summary>
		/// Keypad target for numeric rows; _numpadWrapper_Closed reads its text back.
		/// </summary>
		private System.Windows.Forms.TextBox	_tbinLV=null;
		/// <summary>
		/// Index of the last activated row, -1 before any; activating the same row a second time
		/// opens its editor.
		/// </summary>
		private int									_oldLVSeletionIndex=-1;

		public view_JobManager()
		{
			// Must exist before RefreshCB below, which queries the device at once.
			_deviceNetManager=new DeviceNetManager();

			InitializeComponent();

			// Created before RefreshCB so Save and the filter menus always find a table, even when
			// no job could be loaded.
			_hashMemoryChannelModified = new System.Collections.Hashtable();
			_hashMemoryChannel = new System.Collections.Hashtable();
			// Selecting the first job inside RefreshCB raises cb_JobNumber_SelectedIndexChanged,
			// which loads its rows.
			RefreshCB();
			
			// Title label reads the resource text, "_" and the robot index, e.g. index 1 gives
			// "<text>_1".
			_tlRobIndex.Title = ResourceManager.GetString("RPC_TXT_TITLE_ARCSYS") + "_" + this.RobIndex.ToString();

			
		}

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// IsDisposed keeps a second Dispose call from releasing the child objects again.
			if( !IsDisposed )
			{
				try
				{
					if( disposing )
					{
						if (_deviceNetManager != null)
						{
							_deviceNetManager.Dispose();
							_deviceNetManager = null;
						}
						if (_alphapad_newjob != null)
						{
							_alphapad_newjob.Dispose();
							_alphapad_newjob = null;
						}
						if (_viewSyn != null)
						{
							_viewSyn.Dispose();
							_viewSyn = null;
						}
					}
				}
				finally 
				{
					// In finally so the base dialog is released even if a child's Dispose throws.
					base.Dispose( disposing );
				}
			}
		}
		#endregion

		#region ITpsView Members
		/// <summary>
		/// Install does no setup and returns false; Uninstall, Activate and Deactivate are empty,
		/// so activation does not reload the list.
		/// </summary>
		void DRAVEVIO.Robotics.Tps.Taf.ITpsViewSetup.Uninstall()
		{
		}

		bool DRAVEVIO.Robotics.Tps.Taf.ITpsViewSetup.Install(object sender, object data)
		{
			return false;
		}
		void DRAVEVIO.Robotics.Tps.Taf.ITpsViewActivation.Deactivate()
		{
		}

		void DRAVEVIO.Robotics.Tps.Taf.ITpsViewActivation.Activate()
		{
		}
		#endregion

		#region Designer生成のコード
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(view_JobManager));
			this.menu_operate = new DRAVEVIO.Robotics.Tps.Windows.Forms.MenuItem();
			this.menu_refresh = new DRAVEVIO.Robotics.Tps.Windows.Forms.MenuItem();
			this.menu_New = new DRAVEVIO.Robotics.Tps.Windows.Forms.MenuItem();
			this.menu_Save = new DRAVEVIO.Robotics.Tps.Windows.Forms.MenuItem();
			this.menu_Delete = new DRAVEVIO.Robotics.Tps.Windows.Forms.MenuItem();
			this.menu_filter = new DRAVEVIO.Robotics.Tps.Windows.Forms.MenuItem();
			this.menu_filter1 = new DRAVEVIO.Robotics.Tps.Windows.Forms.MenuItem();
			this.menu_filter2 = new DRAVEVIO.Robotics.Tps.Windows.Forms.MenuItem();
			this.menu_filter3 = new DRAVEVIO.Robotics.Tps.Windows.Forms.MenuItem();
			this.menu_numpad = new DRAVEVIO.Robotics.Tps.Windows.Forms.MenuItem();
			this.menu_plus = new DRAVEVIO.Robotics.Tps.Windows.Forms.MenuItem();
			this.menu_minus = new DRAVEVIO.Robotics.Tps.Windows.Forms.MenuItem();
			this.menu_cancel = new DRAVEVIO.Robotics.Tps.Windows.Forms.MenuItem();
			this.lv_MemoryChannel = new DRAVEVIO.Robotics.Tps.Windows.Forms.ListView();
			this.columnHeader1 = new DRAVEVIO.Robotics.Tps.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new DRAVEVIO.Robotics.Tps.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new DRAVEVIO.Robotics.Tps.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new DRAVEVIO.Robotics.Tps.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new DRAVEVIO.Robotics.Tps.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new DRAVEVIO.Robotics.Tps.Windows.Forms.ColumnHeader();
			this.tl_JobNumber = new DRAVEVIO.Robotics.Tps.Windows.Forms.TpsLabel();
			this.tl_Increment = new DRAVEVIO.Robotics.Tps.Windows.Forms.TpsLabel();
			this.cb_JobNumber = new DRAVEVIO.Robotics.Tps.Windows.Forms.ComboBox();
			this.cb_Increment = new DRAVEVIO.Robotics.Tps.Windows.Forms.ComboBox();
			this._tlRobIndex = new DRAVEVIO.Robotics.Tps.Windows.Forms.TpsLabel();
			this.pictureBox1 = new DRAVEVIO.Robotics.Tps.Windows.Forms.PictureBox();
			this._paraDef = new DRAVEVIO.Robotics.AW.PowerSources.RPC.Base.ParaDefinition();
			this._comboBoxinLV = new DRAVEVIO.Robotics.Tps.Windows.Forms.ComboBox();
			this._comboBoxinLVProcess = new DRAVEVIO.Robotics.Tps.Windows.Forms.ComboBox();
			this._tbinLV = new System.Windows.Forms.TextBox();
			this._numpadWrapper = new DRAVEVIO.Robotics.Tps.Controls.TpsCtrlNumPadWrapper();
			this.SuspendLayout();
			// 
			// menu_operate
			// 
			this.menu_operate.Checked = false;
			this.menu_operate.DockToRight = false;
			this.menu_operate.Enabled = true;
			this.menu_operate.Image = null;
			this.menu_operate.ImageSelected = null;
			this.menu_operate.Index = 0;
			this.menu_operate.MenuItems.Add(this.menu_refresh);
			this.menu_operate.MenuItems.Add(this.menu_New);
			this.menu_operate.MenuItems.Add(this.menu_Save);
			this.menu_operate.MenuItems.Add(this.menu_Delete);
			this.menu_operate.Pressed = false;
			this.menu_operate.Text = ResourceManager.GetString("RPC_TXT_JM_MI_OPERATE");
			this.menu_operate.Width = 106;
			this.menu_operate.Click += new System.EventHandler(this.menu_operate_Click);
			// 
			// menu_refresh
			// 
			this.menu_refresh.Checked = false;
			this.menu_refresh.DockToRight = false;
			this.menu_refresh.Enabled = true;
			this.menu_refresh.Image = null;
			this.menu_refresh.ImageSelected = null;
			this.menu_refresh.Index = 0;
			this.menu_refresh.Pressed = false;
			this.menu_refresh.Text = ResourceManager.GetString("RPC_TXT_JM_MI_REFRESH");
			this.menu_refresh.Width = 106;
			this.menu_refresh.Click += new System.EventHandler(this.menu_refresh_Click);
			// 
			// menu_New
			// 
			this.menu_New.Checked = false;
			this.menu_New.DockToRight = false;
			this.menu_New.Enabled = true;
			this.menu_New.Image = null;
			this.menu_New.ImageSelected = null;
			this.menu_New.Index = 1;
			this.menu_New.Pressed = false;
			this.menu_New.Text = ResourceManager.GetString("RPC_TXT_JM_MI_NEW");
			this.menu_New.Width = 106;
			this.menu_New.Click += new System.EventHandler(this.menu_New_Click);
			// 
			// menu_Save
			// 
			this.menu_Save.Checked = false;
			this.menu_Save.DockToRight = false;
			this.menu_Save.Enabled = true;
			this.menu_Save.Image = null;
			this.menu_Save.ImageSelected = null;
			this.menu_Save.Index = 2;
			this.menu_Save.Pressed = false;
			this.menu_Save.Text = ResourceManager.GetString("RPC_TXT_JM_MI_SAVE");
			this.menu_Save.Width = 106;
			this.menu_Save.Click += new System.EventHandler(this.menu_Save_Click);
			// 
			// menu_Delete
			// 
			this.menu_Delete.Checked = false;
			this.menu_Delete.DockToRight = false;
			this.menu_Delete.Enabled = true;
			this.menu_Delete.Image = null;
			this.menu_Delete.ImageSelected = null;
			this.menu_Delete.Index = 3;
			this.menu_Delete.Pressed = false;
			this.menu_Delete.Text = ResourceManager.GetString("RPC_TXT_JM_MI_DELETE");
			this.menu_Delete.Width = 106;
			this.menu_Delete.Click += new System.EventHandler(this.menu_Delete_Click);
			// 
			// menu_filter
			// 
			this.menu_filter.Checked = false;
			this.menu_filter.DockToRight = false;
			this.menu_filter.Enabled = true;
			this.menu_filter.Image = null;
			this.menu_filter.ImageSelected = null;
			this.menu_filter.Index = 1;
			this.menu_filter.MenuItems.Add(this.menu_filter1);
			this.menu_filter.MenuItems.Add(this.menu_filter2);
			this.menu_filter.MenuItems.Add(this.menu_filter3);
			this.menu_filter.Pressed = false;
			this.menu_filter.Text = ResourceManager.GetString("RPC_TXT_JM_MI_FILTER");
			this.menu_filter.Width = 106;
			this.menu_filter.Click += new System.EventHandler(this.menu_filter_Click);
			// 
			// menu_filter1
			// 
			this.menu_filter1.Checked = false;
			this.menu_filter1.DockToRight = false;
			this.menu_filter1.Enabled = true;
			this.menu_filter1.Image = null;
			this.menu_filter1.ImageSelected = null;
			this.menu_filter1.Index = 0;
			this.menu_filter1.Pressed = false;
			this.menu_filter1.Text = ResourceManager.GetString("RPC_TXT_JM_MI_FILTER1");
			this.menu_filter1.Width = 106;
			this.menu_filter1.Click += new System.EventHandler(this.menu_filter1_Click);
			// 
			// menu_filter2
			// 
			this.menu_filter2.Checked = false;
			this.menu_filter2.DockToRight = false;
			this.menu_filter2.Enabled = true;
			this.menu_filter2.Image = null;
			this.menu_filter2.ImageSelected = null;
			this.menu_filter2.Index = 1;
			this.menu_filter2.Pressed = false;
			this.menu_filter2.Text = ResourceManager.GetString("RPC_TXT_JM_MI_FILTER2");
			this.menu_filter2.Width = 106;
			this.menu_filter2.Click += new System.EventHandler(this.menu_filter2_Click);
			// 
			// menu_filter3
			// 
			this.menu_filter3.Checked = false;
			this.menu_filter3.DockToRight = false;
			this.menu_filter3.Enabled = true;
			this.menu_filter3.Image = null;
			this.menu_filter3.ImageSelected = null;
			this.menu_filter3.Index = 2;
			this.menu_filter3.Pressed = false;
			this.menu_filter3.Text = ResourceManager.GetString("RPC_TXT_JM_MI_FILTER3");
			this.menu_filter3.Width = 106;
			this.menu_filter3.Click += new System.EventHandler(this.menu_filter3_Click);
			// 
			// menu_numpad
			// 
			this.menu_numpad.Checked = false;
			this.menu_numpad.DockToRight = false;
			this.menu_numpad.Enabled = true;
			this.menu_numpad.Image = null;
			this.menu_numpad.ImageSelected = null;
			this.menu_numpad.Index = 2;
			this.menu_numpad.Pressed = false;
			this.menu_numpad.Text = "123...";
			this.menu_numpad.Toggle = false;
			this.menu_numpad.Width = 106;
			this.menu_numpad.Click += new System.EventHandler(this.menu_numpad_Click);
			// 
			// menu_plus
			// 
			this.menu_plus.Checked = false;
			this.menu_plus.DockToRight = false;
			this.menu_plus.Enabled = true;
			this.menu_plus.Image = ((System.Drawing.Image)(resources.GetObject("menu_plus.Image")));
			this.menu_plus.ImageSelected = null;
			this.menu_plus.Index = 3;
			this.menu_plus.Pressed = false;
			this.menu_plus.Toggle = false;
			this.menu_plus.Width = 106;
			this.menu_plus.Click += new System.EventHandler(this.menu_plus_Click);
			// 
			// menu_minus
			// 
			this.menu_minus.Checked = false;
			this.menu_minus.DockToRight = false;
			this.menu_minus.Enabled = true;
			this.menu_minus.Image = ((System.Drawing.Image)(resources.GetObject("menu_minus.Image")));
			this.menu_minus.ImageSelected = null;
			this.menu_minus.Index = 4;
			this.menu_minus.Pressed = false;
			this.menu_minus.Toggle = false;
			this.menu_minus.Width = 106;
			this.menu_minus.Click += new System.EventHandler(this.menu_minus_Click);
			// 
			// menu_cancel
			// 
			this.menu_cancel.Checked = false;
			this.menu_cancel.DockToRight = true;
			this.menu_cancel.Enabled = true;
			this.menu_cancel.Image = null;
			this.menu_cancel.ImageSelected = null;
			this.menu_cancel.Index = 5;
			this.menu_cancel.Pressed = false;
			this.menu_cancel.Text = ResourceManager.GetString("RPC_TXT_JM_MI_CANCEL");
			this.menu_cancel.Toggle = false;
			this.menu_cancel.Width = 106;
			this.menu_cancel.Click += new System.EventHandler(this.menu_cancel_Click);
			// 
			// lv_MemoryChannel
			// 
			this.lv_MemoryChannel.Columns.Add(this.columnHeader1);
			this.lv_MemoryChannel.Columns.Add(this.columnHeader2);
			this.lv_MemoryChannel.Columns.Add(this.columnHeader3);
			this.lv_MemoryChannel.Columns.Add(this.columnHeader4);
			this.lv_MemoryChannel.Columns.Add(this.columnHeader5);
			this.lv_MemoryChannel.Columns.Add(this.columnHeader6);
			this.lv_MemoryChannel.Font = DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this.lv_MemoryChannel.ItemHeigth = 26;
			this.lv_MemoryChannel.ForeColor = System.Drawing.Color.Green;
			this.lv_MemoryChannel.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Clickable;
			this.lv_MemoryChannel.Location = new System.Drawing.Point(0, 61);
			this.lv_MemoryChannel.ShowSelection = true;
			this.lv_MemoryChannel.Size = new System.Drawing.Size(640, 287);
			this.lv_MemoryChannel.Sorting = DRAVEVIO.Robotics.Tps.Windows.Forms.SortOrder.Descending;
			this.lv_MemoryChannel.View = System.Windows.Forms.View.Details;
			this.lv_MemoryChannel.Sorting = DRAVEVIO.Robotics.Tps.Windows.Forms.SortOrder.None;
			this.lv_MemoryChannel.ItemActivate += new System.EventHandler(this.lv_MemoryChannel_ItemActivate);
			this.lv_MemoryChannel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lv_MemoryChannel_MouseDown);
			// 
			// columnHeader1
			// 
			this.columnHeader1.HeaderSorter = null;
			this.columnHeader1.Text = ResourceManager.GetString("RPC_TXT_JM_LV_NAME");
			this.columnHeader1.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.columnHeader1.Width = 205;
			// 
			// columnHeader2
			// 
			this.columnHeader2.HeaderSorter = null;
			this.columnHeader2.Text = ResourceManager.GetString("RPC_TXT_JM_LV_VALUE");
			this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader2.Width = 120;
			// 
			// columnHeader3
			// 
			this.columnHeader3.HeaderSorter = null;
			this.columnHeader3.Text = ResourceManager.GetString("RPC_TXT_JM_LV_UNIT");
			this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader3.Width = 115;
			// 
			// columnHeader4
			// 
			this.columnHeader4.HeaderSorter = null;
			this.columnHeader4.Text = ResourceManager.GetString("RPC_TXT_JM_LV_RANGE_MIN");
			this.columnHeader4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader4.Width = 85;
			// 
			// columnHeader5
			// 
			this.columnHeader5.HeaderSorter = null;
			this.columnHeader5.Text = ResourceManager.GetString("RPC_TXT_JM_LV_RANGE_MAX");
			this.columnHeader5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader5.Width = 85;
			// 
			// columnHeader6
			// 
			this.columnHeader6.HeaderSorter = null;
			this.columnHeader6.Text = "";
			this.columnHeader6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader6.Width = 0;
			// 
			// tl_JobNumber
			// 
			this.tl_JobNumber.Font = DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this.tl_JobNumber.Location = new System.Drawing.Point(10, 32);
			this.tl_JobNumber.Size = new System.Drawing.Size(134, 19);
			this.tl_JobNumber.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
			this.tl_JobNumber.Title = ResourceManager.GetString("RPC_TXT_JM_LABEL_JOBNUMBER") + " =";
			this.tl_JobNumber.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tl_JobNumber_MouseDown);
			// 
			// tl_Increment
			// 
			this.tl_Increment.Font = DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this.tl_Increment.Location = new System.Drawing.Point(358, 32);
			this.tl_Increment.Size = new System.Drawing.Size(129, 24);
			this.tl_Increment.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
			this.tl_Increment.Title = ResourceManager.GetString("RPC_TXT_JM_LABEL_INCREMENT") + " =";
			this.tl_Increment.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tl_Increment_MouseDown);
			// 
			// cb_JobNumber
			// 
			this.cb_JobNumber.Font = DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this.cb_JobNumber.Location = new System.Drawing.Point(143, 29);
			this.cb_JobNumber.Size = new System.Drawing.Size(150, 30);
			this.cb_JobNumber.Text = "0";
			this.cb_JobNumber.SelectedIndexChanged += new System.EventHandler(this.cb_JobNumber_SelectedIndexChanged);
			this.cb_JobNumber.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cb_JobNumber_MouseDown);
			// 
			// cb_Increment
			// 
			this.cb_Increment.Font = DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this.cb_Increment.Items.Add("0.1");
			this.cb_Increment.Items.Add("1");
			this.cb_Increment.Items.Add("10");
			this.cb_Increment.Items.Add("100");
			this.cb_Increment.Location = new System.Drawing.Point(476, 29);
			this.cb_Increment.SelectedIndex = 1;
			this.cb_Increment.SelectedItem = "1";
			this.cb_Increment.Size = new System.Drawing.Size(150, 30);
			this.cb_Increment.TabIndex = 6;
			this.cb_Increment.Text = "1";
			this.cb_Increment.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cb_Increment_MouseDown);
			// 
			// _tlRobIndex
			// 
			this._tlRobIndex.Font = DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font11b;
			this._tlRobIndex.Location = new System.Drawing.Point(465, 2);
			this._tlRobIndex.Size = new System.Drawing.Size(130, 22);
			this._tlRobIndex.TabIndex = 7;
			this._tlRobIndex.TextAlignment = System.Drawing.ContentAlignment.TopRight;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Font = DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this.pictureBox1.Image = ((System.Drawing.Image)(ResourceManager.GetObject("RPC_IMAGE_ROB")));
			this.pictureBox1.Location = new System.Drawing.Point(602, 0);
			this.pictureBox1.Size = new System.Drawing.Size(24, 24);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
			this.pictureBox1.TabIndex = 8;
			// 
			// _comboBoxinLV
			// 
			this._comboBoxinLV.Font = DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this._comboBoxinLV.Bounds = new System.Drawing.Rectangle(215, 0, 120, 28);
			this._comboBoxinLV.Visible = false;
			this._comboBoxinLV.Items.Add("ON");
			this._comboBoxinLV.Items.Add("OFF");
			this._comboBoxinLV.SelectedIndex = 0;
			this._comboBoxinLV.SelectedIndexChanged += new System.EventHandler(this._comboBoxinLV_SelectedIndexChanged);
			this._comboBoxinLV.MouseDown += new System.Windows.Forms.MouseEventHandler(this._comboBoxinLV_MouseDown);
			// 
			// _comboBoxinLVProcess
			// 
			this._comboBoxinLVProcess.Font = DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this._comboBoxinLVProcess.Bounds = new System.Drawing.Rectangle(215, 0, 120, 28);
			this._comboBoxinLVProcess.Visible = false;
			this._comboBoxinLVProcess.Items.Add("MIG");
			this._comboBoxinLVProcess.Items.Add("1-MIG");
			this._comboBoxinLVProcess.Items.Add("WISE");
			this._comboBoxinLVProcess.SelectedIndex = 0;
			this._comboBoxinLVProcess.SelectedIndexChanged += new System.EventHandler(this._comboBoxinLVProcess_SelectedIndexChanged);
			this._comboBoxinLVProcess.MouseDown += new System.Windows.Forms.MouseEventHandler(this._comboBoxinLV_MouseDown);
			// 
			// _tbinLV
			// 
			this._tbinLV.Font = DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this._tbinLV.Visible = false;
			this._tbinLV.Bounds = new System.Drawing.Rectangle(215, 0, 120, 28);
			this._tbinLV.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			// 
			// _numpadWrapper
			// 
			this._numpadWrapper.Location = new System.Drawing.Point(640 - this._numpadWrapper.Width, 0);
			this._numpadWrapper.DisplayLimits = true;
			this._numpadWrapper.LimitTitleText = ResourceManager.GetString("RPC_TXT_JM_NP_TITLE");
			this._numpadWrapper.LimitFont = DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font11b;
			this._numpadWrapper.Visible = false;
			// 
			// view_JobManager
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this._tlRobIndex);
			this.Controls.Add(this.cb_JobNumber);
			this.Controls.Add(this.cb_Increment);
			this.Controls.Add(this.tl_Increment);
			this.Controls.Add(this.tl_JobNumber);
			this.Controls.Add(this.lv_MemoryChannel);
			this.Controls.Add(this._comboBoxinLV);
			this.Controls.Add(this._comboBoxinLVProcess);
			this.Controls.Add(this._tbinLV);
			this.Controls.Add(this._numpadWrapper);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.view_JobManager_MouseDown);
			this.MainMenu.MenuItems.Add(this.menu_operate);
			this.MainMenu.MenuItems.Add(this.menu_filter);
			this.MainMenu.MenuItems.Add(this.menu_numpad);
			this.MainMenu.MenuItems.Add(this.menu_plus);
			this.MainMenu.MenuItems.Add(this.menu_minus);
			this.MainMenu.MenuItems.Add(this.menu_cancel);
			this.Size = new System.Drawing.Size(640, 390);
			this.Text = ResourceManager.GetString("RPC_TXT_JM_TITLE");
			this.Controls.SetChildIndex(this.lv_MemoryChannel, 0);
			this.Controls.SetChildIndex(this.tl_JobNumber, 0);
			this.Controls.SetChildIndex(this.tl_Increment, 0);
			this.Controls.SetChildIndex(this.cb_Increment, 0);
			this.Controls.SetChildIndex(this.cb_JobNumber, 0);
			this.Controls.SetChildIndex(this._comboBoxinLV, 0);
			this.Controls.SetChildIndex(this._comboBoxinLVProcess, 0);
			this.Controls.SetChildIndex(this._tbinLV, 0);
			this.Controls.SetChildIndex(this._numpadWrapper, 0);
			this.Controls.SetChildIndex(this._tlRobIndex, 0);
			this.Controls.SetChildIndex(this.pictureBox1, 0);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Hides only the two drop-downs; the text box and keypad are closed through
		/// _numpadWrapper_Closed instead.
		/// </summary>
		private void DisappearCBinLV()
		{
				if (this._comboBoxinLV.Visible)
				{
					this._comboBoxinLV.Visible = false;
				}
				if (this._comboBoxinLVProcess.Visible)
				{
					this._comboBoxinLVProcess.Visible = false;
				}
		}

		#region menu event
		/// <summary>
		/// Opening a menu or clicking elsewhere hides any open drop-down so it does not stay over a
		/// row that is no longer being edited.
		/// </summary>
		private void menu_operate_Click(object sender, System.EventArgs e)
		{
			DisappearCBinLV();
		}

		private void menu_filter_Click(object sender, System.EventArgs e)
		{
			DisappearCBinLV();
		}
		#endregion

		#region dropdown list click handler
		private void _comboBoxinLV_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		private void _comboBoxinLVProcess_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{

		}

		/// <summary>
		/// A click on the list closes an open drop-down without choosing a value.
		/// </summary>
		private void lv_MemoryChannel_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			DisappearCBinLV();
		}

		private void view_JobManager_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			DisappearCBinLV();
		}

		private void tl_Increment_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			DisappearCBinLV();
		}

		private void tl_JobNumber_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			DisappearCBinLV();
		}

		private void cb_Increment_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			DisappearCBinLV();
		}

		private void cb_JobNumber_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			DisappearCBinLV();
		}
		#endregion


		/// <summary>
		/// Applies an ON/OFF choice to the selected row. It also runs when func_Modify_Para
		/// preselects the row's current value and that changes the index; it then writes back the
		/// same value.
		/// </summary>
		private void _comboBoxinLV_SelectedIndexChanged(object sender, System.EventArgs e)
		{

			DisappearCBinLV();
			this.lv_MemoryChannel.SelectedItem.SubItems[1].Text = this._comboBoxinLV.SelectedItem.ToString();
			// Stored as "1" for ON and "0" for OFF, under the key in the hidden column.
			if(this._comboBoxinLV.SelectedItem.ToString()=="ON")
				_hashMemoryChannelModified[this.lv_MemoryChannel.SelectedItem.SubItems[5].Text]="1";
			else
				_hashMemoryChannelModified[this.lv_MemoryChannel.SelectedItem.SubItems[5].Text]="0";
		}

		/// <summary>
		/// Applies a process choice, then rebuilds the list, because each process shows a different
		/// set of rows.
		/// </summary>
		private void _comboBoxinLVProcess_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			DisappearCBinLV();
			this.lv_MemoryChannel.SelectedItem.SubItems[1].Text = this._comboBoxinLVProcess.SelectedItem.ToString();
			// Changing FilterIndexP switches which process filter table the rebuild uses.
			FilterIndexP = this._comboBoxinLVProcess.SelectedItem.ToString();
			// WISE allows Dynamic from -30 to 30; MIG and 1-MIG allow -9 to 9.
			if (FilterIndexP== "WISE")
			{
				_paraDef._hashRangeDef["Dynamic"]="-30...30";
			}
			else
			{
				this._paraDef._hashRangeDef["Dynamic"]="-9...9";
			}
			// Process codes written back: MIG "1", 1-MIG "2", WISE "9".
			if(this._comboBoxinLVProcess.SelectedItem.ToString()=="MIG")
				_hashMemoryChannelModified[this.lv_MemoryChannel.SelectedItem.SubItems[5].Text]="1";
			else if (this._comboBoxinLVProcess.SelectedItem.ToString()=="1-MIG")
				_hashMemoryChannelModified[this.lv_MemoryChannel.SelectedItem.SubItems[5].Text]="2";
			else
				this._hashMemoryChannelModified[this.lv_MemoryChannel.SelectedItem.SubItems[5].Text]="9";

			// Clamp first so that the rebuilt row already shows the limited Dynamic value.
			this.CheckDynamic();
			RefreshLVbasedonHashtable();
		}

		/// <summary>
		/// When the process is not WISE ("9"), Dynamic is parsed as Int16 and pulled into -9..9.
		/// For example, "25" kept from WISE becomes "9" after switching to MIG, and "-12" becomes
		/// "-9".
		/// </summary>
		private void CheckDynamic()
		{
			if (this._hashMemoryChannelModified["WeldingProcess"].ToString()!="9")
			{
				if (Convert.ToInt16(this._hashMemoryChannelModified["Dynamic"])>9)
				{
					this._hashMemoryChannelModified["Dynamic"]="9";
				}
				if (Convert.ToInt16(this._hashMemoryChannelModified["Dynamic"])<-9)
				{
					this._hashMemoryChannelModified["Dynamic"]="-9";
				}

			}
		}

		/// <summary>
		/// Disables the inputs that could change the row or job while the keypad is open. The
		/// filter and cancel menus stay enabled.
		/// </summary>
		private void LockOthers()
		{
			this.cb_Increment.Enabled=false;
			this.cb_JobNumber.Enabled=false;
			this.menu_minus.Enabled=false;
			this.menu_operate.Enabled =false;
			this.menu_plus.Enabled=false;
			this.menu_numpad.Enabled =false;
			this.lv_MemoryChannel.Enabled=false;
		}

		/// <summary>
		/// Undoes LockOthers; called first in _numpadWrapper_Closed.
		/// </summary>
		private void UnlockOthers()
		{
			this.cb_Increment.Enabled=true;
			this.cb_JobNumber.Enabled=true;
			this.menu_minus.Enabled=true;
			this.menu_operate.Enabled =true;
			this.menu_plus.Enabled=true;
			this.menu_numpad.Enabled =true;
			this.lv_MemoryChannel.Enabled=true;
		}


		/// <summary>
		/// Reads the selected job from the device, sets the process filter from its WeldingProcess
		/// code, and rebuilds the rows. Errors from the device are shown as text; exceptions are
		/// shown with the title "RefreshLV".
		/// </summary>
		private void RefreshLV()
		{
			try
			{
				// With no jobs there is nothing to read, so the list is emptied.
				if(this.cb_JobNumber.Items.Count==0)
				{
					this.lv_MemoryChannel.Items.Clear();
					return;
				}
				// The combo item text is parsed as a byte job number; a null selection throws and
				// reaches the catch below.
				string errorMessage = this._deviceNetManager.GetMemoryChannel(byte.Parse(this.cb_JobNumber.SelectedItem.ToString()));
				if(errorMessage== "true")
				{
					// Both fields now point at the manager's table, so later edits change it in
					// place.
					_hashMemoryChannel=this._deviceNetManager._hashMemoryChannel;
					this._hashMemoryChannelModified=_hashMemoryChannel;
					if(_hashMemoryChannel==null)
					{
						GTPUMessageBox.Show(this,null, ResourceManager.GetString("RPC_MSG_MEMORYCHANNELNULL"));
					}
					else
					{
						this.lv_MemoryChannel.Items.Clear();

						// Codes "1" and "2" give MIG and 1-MIG; any other code is treated as WISE.
						if (_hashMemoryChannel["WeldingProcess"].ToString()=="1")
						{
							this.FilterIndexP="MIG";
						}
						else if (_hashMemoryChannel["WeldingProcess"].ToString()=="2")
						{
							this.FilterIndexP="1-MIG";
						}
						else
						{
							FilterIndexP="WISE";
						}

						// FilterIndex chooses the group table (All, Switch or General) and
						// FilterIndexP the process table; a row is shown only when both mark its
						// key "1".
						System.Collections.Hashtable hashALLList =(System.Collections.Hashtable)this._paraDef._hashFilterDef[this.FilterIndex];
						System.Collections.Hashtable hashLVPList =(System.Collections.Hashtable)this._paraDef._hashFilterDef[this.FilterIndexP];
						// Same Dynamic range rule as the process drop-down, applied before rows
						// are built.
						if (FilterIndexP== "WISE")
						{
							this._paraDef._hashRangeDef["Dynamic"]="-30...30";
						}
						else
						{
							this._paraDef._hashRangeDef["Dynamic"]="-9...9";
						}
						// Row order follows Hashtable enumeration, which has no defined order;
						// Sorting None below keeps that order.
						foreach(string item in this._hashMemoryChannel.Keys)
						{
							// A key missing from either filter table gives null here, and the
							// ToString call then throws, ending the refresh in the catch.
							if (hashALLList[item].ToString()=="1" && hashLVPList[item].ToString()=="1")
							{
								DRAVEVIO.Robotics.Tps.Windows.Forms.ListViewItem lsvi = new DRAVEVIO.Robotics.Tps.Windows.Forms.ListViewItem();
								lsvi.Text = ResourceManager.GetString("RPC_PARAM_"+item.ToUpper());
								DRAVEVIO.Robotics.Tps.Windows.Forms.ListViewSubItem l2=new DRAVEVIO.Robotics.Tps.Windows.Forms.ListViewSubItem();
								DRAVEVIO.Robotics.Tps.Windows.Forms.ListViewSubItem l3=new DRAVEVIO.Robotics.Tps.Windows.Forms.ListViewSubItem();
								DRAVEVIO.Robotics.Tps.Windows.Forms.ListViewSubItem l4=new DRAVEVIO.Robotics.Tps.Windows.Forms.ListViewSubItem();
								DRAVEVIO.Robotics.Tps.Windows.Forms.ListViewSubItem l5=new DRAVEVIO.Robotics.Tps.Windows.Forms.ListViewSubItem();
								DRAVEVIO.Robotics.Tps.Windows.Forms.ListViewSubItem l6=new DRAVEVIO.Robotics.Tps.Windows.Forms.ListViewSubItem();

								switch(item)
								{
									// Switch keys display "1" as ON and anything else as OFF;
									// their range columns read OFF to ON.
									case "HotStartOn":
									case "CraterFillOn":
									case "CreepStartOn":
									case "PenetrationOn":
										if(_hashMemoryChannel[item].ToString()=="1")
											l2.Text="ON";
										else
											l2.Text="OFF";
										l4.Text="OFF";
										l5.Text="ON";
										break;
									// The process row has no numeric range, so both range columns
									// show "-".
									case "WeldingProcess":
										if(_hashMemoryChannel[item].ToString()=="1")
											l2.Text="MIG";
										else if (_hashMemoryChannel[item].ToString()=="2")
										{
											l2.Text="1-MIG";
										}
										else
										{
											l2.Text="WISE";
										}
										l4.Text="-";
										l5.Text="-";
										break;
									// Numeric keys show the raw stored value and the limits from
									// GetParaLimit.
									default:
										l2.Text=_hashMemoryChannel[item].ToString();
										string min,max;
										this._paraDef.GetParaLimit(item,out min,out max);
										l4.Text=min;
										l5.Text=max;
										break;
								}
								lsvi.SubItems.Add(l2);
								// Each shown key needs a unit entry; a missing one throws as
								// above.
								l3.Text=this._paraDef._hashUnitDef[item].ToString();
								lsvi.SubItems.Add(l3);
								lsvi.SubItems.Add(l4);
								lsvi.SubItems.Add(l5);
								// Sixth column holds the raw key; its header width is 0, so it is
								// hidden but read by every edit path.
								l6.Text=item;
								lsvi.SubItems.Add(l6);

								this.lv_MemoryChannel.Items.Add(lsvi);
							}

						}

						this.lv_MemoryChannel.Sorting = DRAVEVIO.Robotics.Tps.Windows.Forms.SortOrder.None;
						this.lv_MemoryChannel.Refresh();
					}
				}
				else
				{   
					GTPUMessageBox.Show(this,null, "Error : " + errorMessage);
				}
			}
			catch(Exception exc)
			{
				GTPUMessageBox.Show(this,null, "Exception : " + exc.ToString(),"RefreshLV");
			}
		}

		/// <summary>
		/// Rebuilds the job combo from GetAvailableMemoryChannels, where each character position is
		/// a job number and '1' marks it as present.
		/// </summary>
		private void RefreshCB()
		{
			try
			{
				this.cb_JobNumber.Items.Clear();
				string strAvailableMemoryChannels=this._deviceNetManager.GetAvailableMemoryChannels();
				// A reply starting with 'E' is an error text and is shown as is. An empty reply
				// throws at [0] and ends in the catch.
				if(strAvailableMemoryChannels[0]=='E')
				{
					GTPUMessageBox.Show(this,null, strAvailableMemoryChannels, null);
				}
				else
				{
					// For example, "0110" adds jobs "1" and "2".
					for(int index=0;index<strAvailableMemoryChannels.Length;index++)
					{
						if(strAvailableMemoryChannels[index]=='1')
						{
							this.cb_JobNumber.Items.Add(index.ToString());
						}
					}
					if(this.cb_JobNumber.Items.Count==0)
					{
						GTPUMessageBox.Show(this,null, ResourceManager.GetString("RPC_MSG_NOAVAILABLEMEMORYCHANNELS"), null, System.Windows.Forms.MessageBoxIcon.Information, System.Windows.Forms.MessageBoxButtons.OK);
					}
					else 
					{
						// Selecting the first job triggers RefreshLV through the
						// SelectedIndexChanged handler.
						this.cb_JobNumber.SelectedIndex=0;
					}
				}
			}
			catch 
			{
				GTPUMessageBox.Show(this,null, ResourceManager.GetString("RPC_MSG_EXPINREFRESHCB"));
			}
		}
		


		/// <summary>
		/// Opens the editor that fits the selected row's key; exceptions, such as having no row
		/// selected, are caught and end the edit.
		/// </summary>
		private void func_Modify_Para()
		{

			try
			{
				switch(this.lv_MemoryChannel.SelectedItem.SubItems[5].Text)
				{	
					case "ProgramNumber":
						// Accepts only whole numbers written without a fraction: "12" passes,
						// while "12.5" and "12.0" both turn into "12" and are refused.
						if(this.lv_MemoryChannel.SelectedItem.SubItems[1].Text!=((int)Convert.ToDouble(this.lv_MemoryChannel.SelectedItem.SubItems[1].Text)).ToString())
						{
							GTPUMessageBox.Show(this,null, ResourceManager.GetString("RPC_MSG_ILLEGALPN"));
						}
						else
						{
							// A new selector is created for each edit; _viewSyn_Closing copies its
							// choice back.
							_viewSyn = new view_SynSelection();
							_viewSyn.SelectedPN =(short)(Convert.ToInt16(this.lv_MemoryChannel.SelectedItem.SubItems[1].Text));
							_viewSyn.ShowSynInfo();

							_viewSyn.ShowMe(this);
							_viewSyn.Closing+=new System.ComponentModel.CancelEventHandler(_viewSyn_Closing);
						}
						break;
					case "HotStartOn":
					case "CraterFillOn":
					case "CreepStartOn":
					case "PenetrationOn":
					
						// Editors are placed over the row by its offset from the top visible row.
						// For example, with row 7 selected, row 3 at the top, height 26 and list
						// top 61, the editor's Top is 4*26+61+26 = 191.
						int index1 = this.lv_MemoryChannel.SelectedIndex - lv_MemoryChannel.Items.IndexOf(this.lv_MemoryChannel.TopItem);

						this._comboBoxinLV.Top = index1 * this.lv_MemoryChannel.SelectedItem.Bounds.Height + this.lv_MemoryChannel.Top + 26;
						this._comboBoxinLV.DroppedDown = true;
						// OFF selects index 1 and anything else index 0, matching the ON/OFF order
						// in the items.
						if(this.lv_MemoryChannel.SelectedItem.SubItems[1].Text=="OFF")
						{
							this._comboBoxinLV.SelectedIndex = 1;
						}
						else
						{
							this._comboBoxinLV.SelectedIndex = 0;
						}
						this._comboBoxinLV.BringToFront();
						this._comboBoxinLV.Visible = true;
						break;
					case "WeldingProcess":
						int index2 = this.lv_MemoryChannel.SelectedIndex - lv_MemoryChannel.Items.IndexOf(this.lv_MemoryChannel.TopItem);

						this._comboBoxinLVProcess.Top = index2 * this.lv_MemoryChannel.SelectedItem.Bounds.Height + this.lv_MemoryChannel.Top + 26;
						this._comboBoxinLVProcess.DroppedDown = true;
						// The row's value is shown with the change handler detached, so that it
						// is not taken as a choice that rebuilds the list.
						this._comboBoxinLVProcess.SelectedIndexChanged -= new System.EventHandler(this._comboBoxinLVProcess_SelectedIndexChanged);
						if(this.lv_MemoryChannel.SelectedItem.SubItems[1].Text=="MIG")
						{
							this._comboBoxinLVProcess.SelectedIndex = 0;
						}
						else 
						{
							if (this.lv_MemoryChannel.SelectedItem.SubItems[1].Text=="1-MIG")
							{
								this._comboBoxinLVProcess.SelectedIndex = 1;
							}
							else
							{
								this._comboBoxinLVProcess.SelectedIndex = 2;
							}
						}
						this._comboBoxinLVProcess.SelectedIndexChanged += new System.EventHandler(this._comboBoxinLVProcess_SelectedIndexChanged);
						this._comboBoxinLVProcess.BringToFront();
						this._comboBoxinLVProcess.Visible = true;
						break;
					default:
						// Numeric rows are edited through the hidden text box and the keypad,
						// limited to the key's min and max.
						int index3 = this.lv_MemoryChannel.SelectedIndex - lv_MemoryChannel.Items.IndexOf(this.lv_MemoryChannel.TopItem);

						this._tbinLV.Top = index3 * this.lv_MemoryChannel.SelectedItem.Bounds.Height + this.lv_MemoryChannel.Top + 26;
						this._tbinLV.BringToFront();
						this._tbinLV.Visible = true;

						string min,max;
						this._paraDef.GetParaLimit(this.lv_MemoryChannel.SelectedItem.SubItems[5].Text,out min,out max);
				
						// Min and max from GetParaLimit, written with a dot, must parse as numbers
						// for the keypad; if they do not, the empty catch below drops the edit
						// silently.
						this._numpadWrapper.Enabled=true;
						this._numpadWrapper.Min	=Convert.ToDouble(min, System.Globalization.CultureInfo.InvariantCulture);
						this._numpadWrapper.Max	=Convert.ToDouble(max, System.Globalization.CultureInfo.InvariantCulture);
						this._numpadWrapper.Target=this._tbinLV;

						this._numpadWrapper.Parent=this;
						this._numpadWrapper.BringToFront();
						this._numpadWrapper.Visible=true;

						this._numpadWrapper.TargetWrapper.TextBox.Text=this.lv_MemoryChannel.SelectedItem.SubItems[1].Text;
						this._numpadWrapper.TargetWrapper.SelectAll();
						this._numpadWrapper.TargetWrapper.Focus();

						// Attached on each opening and detached at the end of
						// _numpadWrapper_Closed, so only one handler is live at a time.
						this._numpadWrapper.Closed+=new System.EventHandler(this._numpadWrapper_Closed);
						LockOthers();//((暂时锁定作业管理当前窗口上其它操作菜单))
						break;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// The first activation of a row only records its index; activating it again opens its
		/// editor. For example, row 2 then row 2 opens the editor, but row 2 then row 4 only
		/// records 4.
		/// </summary>
		private void lv_MemoryChannel_ItemActivate(object sender, System.EventArgs e)
		{
			if(this._oldLVSeletionIndex==this.lv_MemoryChannel.SelectedIndex)
			{
				func_Modify_Para();
				return;
			}
			this._oldLVSeletionIndex=this.lv_MemoryChannel.SelectedIndex;
		}

		/// <summary>
		/// Opens the editor for the selected row without the double activation.
		/// </summary>
		private void menu_numpad_Click(object sender, System.EventArgs e)
		{
			func_Modify_Para();
		}

		/// <summary>
		/// Runs when the keypad closes. On OK it checks the typed value against the key's limits
		/// and stores it; in every case it hides the editor and detaches itself.
		/// </summary>
		private void _numpadWrapper_Closed(object sender, System.EventArgs e)
		{
			UnlockOthers();
			if(this._numpadWrapper.DialogResult==System.Windows.Forms.DialogResult.OK)
			{
				try
				{
					// The text is parsed and written back in normalised form, so "007" is
					// validated and stored as "7".
					if(this._paraDef.IsParaValid(this.lv_MemoryChannel.SelectedItem.SubItems[5].Text,Convert.ToDouble(this._tbinLV.Text).ToString()))
					{
						this.lv_MemoryChannel.SelectedItem.SubItems[1].Text=Convert.ToDouble(this._tbinLV.Text).ToString();
						this._hashMemoryChannelModified[this.lv_MemoryChannel.SelectedItem.SubItems[5].Text]=this.lv_MemoryChannel.SelectedItem.SubItems[1].Text;
					}
					else
					{
						GTPUMessageBox.Show(this,null, ResourceManager.GetString("RPC_MSG_VALUEOUTOFRANGE"));//((显示)超出预设定值范围提示)
					}
				}
				catch
				{
					GTPUMessageBox.Show(this,null, ResourceManager.GetString("RPC_MSG_VALUEOUTOFRANGE"));
				}
			}
			// Taking the keypad off the dialog and detaching the handler here balance the attach
			// in func_Modify_Para.
			this._numpadWrapper.Parent=null;
			this._tbinLV.Visible=false;
			this._numpadWrapper.Closed-=new System.EventHandler(this._numpadWrapper_Closed);
		}

		/// <summary>
		/// When the selector reports a confirmed choice, its program number replaces the row value
		/// and the table entry; any exception is ignored.
		/// </summary>
		private void _viewSyn_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				if (this._viewSyn._result)
				{
					this.lv_MemoryChannel.SelectedItem.SubItems[1].Text=this._viewSyn.SelectedPN.ToString();
					this._hashMemoryChannelModified[this.lv_MemoryChannel.SelectedItem.SubItems[5].Text]=this.lv_MemoryChannel.SelectedItem.SubItems[1].Text;
				}
			}
			catch
			{

			}
		}

		/// <summary>
		/// Hides any drop-down before closing the dialog.
		/// </summary>
		private void menu_cancel_Click(object sender, System.EventArgs e)
		{
			DisappearCBinLV();
			CloseMe();
		}

		/// <summary>
		/// Lowers the selected numeric value by the chosen increment if the result is within
		/// limits; switch and process rows are left unchanged.
		/// </summary>
		private void menu_minus_Click(object sender, System.EventArgs e)
		{
			try
			{
				DisappearCBinLV();

				string key=this.lv_MemoryChannel.SelectedItem.SubItems[5].Text;
				double result;
				switch (key)
				{
					case "HotStartOn":
					case "CraterFillOn":
					case "CreepStartOn":
					case "PenetrationOn":
					case "WeldingProcess":
						break;
					default:
						// The value is parsed in the current culture and the increment in
						// invariant culture. For example, "5" minus "0.1" gives 4.9, which is
						// checked with IsParaValid before it is stored.
						result = Convert.ToDouble(this.lv_MemoryChannel.SelectedItem.SubItems[1].Text) - Convert.ToDouble(this.cb_Increment.SelectedItem.ToString(), System.Globalization.CultureInfo.InvariantCulture);
						if(this._paraDef.IsParaValid(this.lv_MemoryChannel.SelectedItem.SubItems[5].Text,(result).ToString()))
						{
							this.lv_MemoryChannel.SelectedItem.SubItems[1].Text = (result).ToString();
							this._hashMemoryChannelModified[this.lv_MemoryChannel.SelectedItem.SubItems[5].Text]=this.lv_MemoryChannel.SelectedItem.SubItems[1].Text;
						}
						else
						{
							GTPUMessageBox.Show(this,null, ResourceManager.GetString("RPC_MSG_VALUEOUTOFRANGE"));
						}
					
						break;
				}
			}
			catch
			{
				GTPUMessageBox.Show(this,null, ResourceManager.GetString("RPC_MSG_EXPINMINUS"));
			}
		}

		/// <summary>
		/// Same as menu_minus_Click but adds the increment, e.g. "5" plus "10" gives 15 if it is
		/// within limits.
		/// </summary>
		private void menu_plus_Click(object sender, System.EventArgs e)
		{
			try
			{
				DisappearCBinLV();

				string key=this.lv_MemoryChannel.SelectedItem.SubItems[5].Text;
				double result;

				switch (key)
				{
					case "HotStartOn":
					case "CraterFillOn":
					case "CreepStartOn":
					case "PenetrationOn":
					case "WeldingProcess":
						break;
					default:
						result = Convert.ToDouble(this.lv_MemoryChannel.SelectedItem.SubItems[1].Text) + Convert.ToDouble(this.cb_Increment.SelectedItem.ToString(), System.Globalization.CultureInfo.InvariantCulture);
						if(this._paraDef.IsParaValid(this.lv_MemoryChannel.SelectedItem.SubItems[5].Text,(result).ToString()))
						{
							this.lv_MemoryChannel.SelectedItem.SubItems[1].Text = (result).ToString();
							this._hashMemoryChannelModified[this.lv_MemoryChannel.SelectedItem.SubItems[5].Text]=this.lv_MemoryChannel.SelectedItem.SubItems[1].Text;
						}
						else
						{
							GTPUMessageBox.Show(this,null, ResourceManager.GetString("RPC_MSG_VALUEOUTOFRANGE"));
						}
					
						break;
				}
			}
			catch
			{
				GTPUMessageBox.Show(this,null, ResourceManager.GetString("RPC_MSG_EXPINPLUS"));
			}
		}

		/// <summary>
		/// Re-reads the job list and tries to keep the previously selected job.
		/// </summary>
		private void menu_refresh_Click(object sender, System.EventArgs e)
		{
			object item=this.cb_JobNumber.SelectedItem;
			RefreshCB();
			if(this.cb_JobNumber.Items.Count>0)
			{
				// Restoring the old selection and calling RefreshLV reloads that job's rows after
				// RefreshCB has selected the first job.
				this.cb_JobNumber.SelectedItem =item;
				RefreshLV();
			}
			else
			{
				this.lv_MemoryChannel.Items.Clear();
			}
		}

		/// <summary>
		/// Asks for a new job number; the answer is handled in _alphapad_newjob_Closed.
		/// </summary>
		private void menu_New_Click(object sender, System.EventArgs e)
		{
			this._alphapad_newjob =new AlphaPad();
			this._alphapad_newjob.Text=ResourceManager.GetString("RPC_TXT_JM_NJ_TITLE");
			this._alphapad_newjob.SelectedText=ResourceManager.GetString("RPC_TXT_JM_NJ_INPUTTEXT");
			this._alphapad_newjob.ShowMe(this);
			this._alphapad_newjob.Closed+=new System.EventHandler(_alphapad_newjob_Closed);
		}

		private void _alphapad_newjob_Closed(object sender, System.EventArgs e)
		{
			if(this._alphapad_newjob.DialogResult==System.Windows.Forms.DialogResult.OK)
			{
				try
				{
					// Only whole numbers from 0 to 255 get through: "300" parses as a double but
					// fails byte.Parse, and "12.5" fails too; both end in the catch.
					double.Parse(this._alphapad_newjob.SelectedText);
					this._byteNewJobNumber=byte.Parse(this._alphapad_newjob.SelectedText);
					
					bool IsNewJobExisting=false;
					// A number already in the combo needs confirmation before it is overwritten.
					for(int i=0;i<this.cb_JobNumber.Items.Count;i++)
					{
						if(this.cb_JobNumber.Items[i].ToString()==this._byteNewJobNumber.ToString())
						{
							IsNewJobExisting=true;
						}
					}

					if(IsNewJobExisting)
					{
						// The answer arrives in MessageBoxOverwrite_Closing; the job number stays
						// in _byteNewJobNumber until then.
						GTPUMessageBox.Show(this,new DRAVEVIO.Robotics.Tps.Windows.Forms.MessageBoxEventHandler(MessageBoxOverwrite_Closing), ResourceManager.GetString("RPC_MSG_JM_OVERWRITECONFIRM"), "Job Overwrite", System.Windows.Forms.MessageBoxIcon.Question, 
							System.Windows.Forms.MessageBoxButtons.YesNo, new object());
					}
					else
					{
						Newajob();
					}
				}
				catch
				{
					GTPUMessageBox.Show(this,null, ResourceManager.GetString("RPC_MSG_EXPINNEW"));
				}
							
			}

		}

		private void MessageBoxOverwrite_Closing(object sender, DRAVEVIO.Robotics.Tps.Windows.Forms.MessageBoxEventArgs e)
		{
			if(e.DialogResult == System.Windows.Forms.DialogResult.Yes)
			{
				this.Newajob();
				// The list is reloaded only when the overwritten job is the one on screen.
				if(this.cb_JobNumber.SelectedItem.ToString()==this._byteNewJobNumber.ToString())
				{
					this.RefreshLV();
				}
			}
		}
	

		/// <summary>
		/// Creates the job on the device and adds it to the combo if needed; the current selection
		/// and list are left as they are.
		/// </summary>
		private void Newajob()
		{
			try
			{
				string errorMessage = this._deviceNetManager.NewMemoryChannel(this._byteNewJobNumber);
				if(errorMessage== "true")
				{
					bool IsNewJobExisting=false;
					for(int i=0;i<this.cb_JobNumber.Items.Count;i++)
					{
						if(this.cb_JobNumber.Items[i].ToString()==this._byteNewJobNumber.ToString())
						{
							IsNewJobExisting=true;
						}
					}

					if(!IsNewJobExisting)
					{
						// Appended at the end, so the combo is no longer in numeric order after a
						// new job.
						this.cb_JobNumber.Items.Add(this._byteNewJobNumber.ToString());
						GTPUMessageBox.Show(this,null, ResourceManager.GetString("RPC_MSG_JM_NEWSUCCESS"), ResourceManager.GetString("RPC_TXT_JM_NEWRESULTTITLE"), System.Windows.Forms.MessageBoxIcon.Information, System.Windows.Forms.MessageBoxButtons.OK);

					}
					else
					{
						GTPUMessageBox.Show(this,null, ResourceManager.GetString("RPC_MSG_JM_NEWSUCCESS"), ResourceManager.GetString("RPC_TXT_JM_NEWRESULTTITLE") + " (Duplicated)", System.Windows.Forms.MessageBoxIcon.Information, System.Windows.Forms.MessageBoxButtons.OK);
					}
				}
				else
				{
					GTPUMessageBox.Show(this,null, "Error : " + errorMessage);
				}
			}
			catch
			{
				GTPUMessageBox.Show(this,null,"Exception : Occurs while new a job.");
			}
			
		}





	

		/// <summary>
		/// Sends the whole modified table for the selected job; a null selection throws and shows
		/// the exception message.
		/// </summary>
		private void menu_Save_Click(object sender, System.EventArgs e)
		{
			try
			{
				string errorMessage = this._deviceNetManager.SaveMemoryChannel(Convert.ToByte(this.cb_JobNumber.SelectedItem.ToString()),this._hashMemoryChannelModified);
				if(errorMessage== "true")
				{
					GTPUMessageBox.Show(this,null, ResourceManager.GetString("RPC_MSG_JM_SAVESUCCESS"), ResourceManager.GetString("RPC_TXT_JM_SAVERESULTTITLE"), System.Windows.Forms.MessageBoxIcon.Information, System.Windows.Forms.MessageBoxButtons.OK);
				}
				else
				{
					GTPUMessageBox.Show(this,null, "Error : "+ errorMessage);
				}
			}
			catch
			{
				GTPUMessageBox.Show(this,null,"Exception : Occurs while save a job.");
			}
		}

		/// <summary>
		/// Deletion happens only after the Yes answer in MessageBox_Closing.
		/// </summary>
		private void menu_Delete_Click(object sender, System.EventArgs e)
		{
			GTPUMessageBox.Show(this,new DRAVEVIO.Robotics.Tps.Windows.Forms.MessageBoxEventHandler(MessageBox_Closing), ResourceManager.GetString("RPC_MSG_JM_DELETECONFIRM"), "Job Manager", System.Windows.Forms.MessageBoxIcon.Question, 
				System.Windows.Forms.MessageBoxButtons.YesNo, new object());
		}

		private void MessageBox_Closing(object sender, DRAVEVIO.Robotics.Tps.Windows.Forms.MessageBoxEventArgs e)
		{
			if(e.DialogResult == System.Windows.Forms.DialogResult.Yes)
			{
				try
				{
					string errorMessage = this._deviceNetManager.DeleteMemoryChannel(Convert.ToByte(this.cb_JobNumber.SelectedItem.ToString()));
					if(errorMessage== "true")
					{
						GTPUMessageBox.Show(this,null, ResourceManager.GetString("RPC_MSG_JM_DELETESUCCESS"), ResourceManager.GetString("RPC_TXT_JM_DELETERESULTTITLE"), System.Windows.Forms.MessageBoxIcon.Information, System.Windows.Forms.MessageBoxButtons.OK);
						// After a successful delete the job is removed here rather than refreshed
						// from the device. When the last job is removed, its rows are cleared.
						this.cb_JobNumber.Items.Remove(this.cb_JobNumber.SelectedItem);
						if(this.cb_JobNumber.Items.Count>0)
						{
							// Choosing the first remaining job is what lets the
							// SelectedIndexChanged handler reload rows.
							this.cb_JobNumber.SelectedIndex=0;
						}
						else
						{
							this.lv_MemoryChannel.Items.Clear();
						}
					}
					else
					{
						// A failed delete shows a fixed resource message, not the device's error
						// text.
						GTPUMessageBox.Show(this,null, ResourceManager.GetString("RPC_MSG_EXPINDELETE"));
					}
				}
				catch
				{
				}
			}
		}



	

		/// <summary>
		/// Filter menus change FilterIndex and rebuild from memory without a device read, so
		/// unsaved edits stay visible.
		/// </summary>
		private void menu_filter3_Click(object sender, System.EventArgs e)
		{
			FilterIndex="General";
			RefreshLVbasedonHashtable();
		}

		private void menu_filter2_Click(object sender, System.EventArgs e)
		{
			this.FilterIndex="Switch";
			RefreshLVbasedonHashtable();
		}

		private void menu_filter1_Click(object sender, System.EventArgs e)
		{
			this.FilterIndex="All";
			RefreshLVbasedonHashtable();
		}

		/// <summary>
		/// Rebuilds the rows from the tables in memory using the current FilterIndex and
		/// FilterIndexP. Keys come from _hashMemoryChannelModified and values from
		/// _hashMemoryChannel. Exceptions are swallowed, so a failure leaves the list empty or
		/// partly filled.
		/// </summary>
		private void RefreshLVbasedonHashtable()
		{
			try
			{
				this.lv_MemoryChannel.Items.Clear();
				System.Collections.Hashtable hashALLList =(System.Collections.Hashtable)this._paraDef._hashFilterDef[this.FilterIndex];
				System.Collections.Hashtable hashLVPList =(System.Collections.Hashtable)this._paraDef._hashFilterDef[this.FilterIndexP];
				foreach( string item in this._hashMemoryChannelModified.Keys)
				{
					if (hashALLList[item].ToString()=="1" && hashLVPList[item].ToString()=="1")
					{
					DRAVEVIO.Robotics.Tps.Windows.Forms.ListViewItem lsvi = new DRAVEVIO.Robotics.Tps.Windows.Forms.ListViewItem();
					lsvi.Text = ResourceManager.GetString("RPC_PARAM_"+item.ToUpper());
					DRAVEVIO.Robotics.Tps.Windows.Forms.ListViewSubItem l2=new DRAVEVIO.Robotics.Tps.Windows.Forms.ListViewSubItem();
					DRAVEVIO.Robotics.Tps.Windows.Forms.ListViewSubItem l3=new DRAVEVIO.Robotics.Tps.Windows.Forms.ListViewSubItem();
					DRAVEVIO.Robotics.Tps.Windows.Forms.ListViewSubItem l4=new DRAVEVIO.Robotics.Tps.Windows.Forms.ListViewSubItem();
					DRAVEVIO.Robotics.Tps.Windows.Forms.ListViewSubItem l5=new DRAVEVIO.Robotics.Tps.Windows.Forms.ListViewSubItem();
					DRAVEVIO.Robotics.Tps.Windows.Forms.ListViewSubItem l6=new DRAVEVIO.Robotics.Tps.Windows.Forms.ListViewSubItem();
				
					switch(item)
					{
						case "HotStartOn":
						case "CraterFillOn":
						case "CreepStartOn":
						case "PenetrationOn":
							if(_hashMemoryChannel[item].ToString()=="1")
								l2.Text="ON";
							else
								l2.Text="OFF";
							l4.Text="OFF";
							l5.Text="ON";
							break;
						case "WeldingProcess":
							if(_hashMemoryChannel[item].ToString()=="1")
								l2.Text="MIG";
							else if (_hashMemoryChannel[item].ToString()=="2")
							{
								l2.Text="1-MIG";
							}
							else
							{
								l2.Text="WISE";
							}
							l4.Text="-";
							l5.Text="-";
							break;
						default:
							l2.Text=_hashMemoryChannel[item].ToString();
							string min,max;
							this._paraDef.GetParaLimit(item,out min,out max);
							l4.Text=min;
							l5.Text=max;
							break;
					}
					lsvi.SubItems.Add(l2);
					l3.Text=this._paraDef._hashUnitDef[item].ToString();
					lsvi.SubItems.Add(l3);
					lsvi.SubItems.Add(l4);
					lsvi.SubItems.Add(l5);
					l6.Text=item;
					lsvi.SubItems.Add(l6);

					this.lv_MemoryChannel.Items.Add(lsvi);
					}
				}
				this.lv_MemoryChannel.Sorting = DRAVEVIO.Robotics.Tps.Windows.Forms.SortOrder.None;
				this.lv_MemoryChannel.Refresh();
			}
			catch
			{}
			
		
		}

		/// <summary>
		/// Every job selection, including the ones made in code, reloads the list from the device.
		/// </summary>
		private void cb_JobNumber_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			RefreshLV();
		}
	}
}
