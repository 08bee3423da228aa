using DRAVEVIO.Robotics.Tps.Windows.Forms;
using System;
using System.Drawing;

namespace DRAVEVIO.Robotics.AW.PowerSources.RPC.Settings
{
	partial class view_Settings
	{
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            if (!IsDisposed)
            {
                try 
                {
                    if (disposing)
                    {
                        if (_deviceNetManager != null)
                        {
                            _deviceNetManager.Dispose();
                            _deviceNetManager = null;
                        }
                        if (components != null)
                            components.Dispose();
                    } 
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBox1 = new DRAVEVIO.Robotics.Tps.Windows.Forms.PictureBox();
            this._tlRobIndex = new DRAVEVIO.Robotics.Tps.Windows.Forms.TpsLabel();
            this._gbRobSelection = new DRAVEVIO.Robotics.Tps.Windows.Forms.GroupBox();
            this._gbSysInformation = new DRAVEVIO.Robotics.Tps.Windows.Forms.GroupBox();
            this.menuItem1 = new DRAVEVIO.Robotics.Tps.Windows.Forms.MenuItem();
            this.menuItem2 = new DRAVEVIO.Robotics.Tps.Windows.Forms.MenuItem();
            this.menuItem3 = new DRAVEVIO.Robotics.Tps.Windows.Forms.MenuItem();
            this.radioButton1 = new DRAVEVIO.Robotics.Tps.Windows.Forms.RadioButton();
            this.radioButton2 = new DRAVEVIO.Robotics.Tps.Windows.Forms.RadioButton();
            this.radioButton3 = new DRAVEVIO.Robotics.Tps.Windows.Forms.RadioButton();
            this.radioButton4 = new DRAVEVIO.Robotics.Tps.Windows.Forms.RadioButton();
            this._tlInVer = new DRAVEVIO.Robotics.Tps.Windows.Forms.TpsLabel();
            this._tlPaVer = new DRAVEVIO.Robotics.Tps.Windows.Forms.TpsLabel();
            this._tlPSVer = new DRAVEVIO.Robotics.Tps.Windows.Forms.TpsLabel();
            this._tbPSVer = new DRAVEVIO.Robotics.Tps.Windows.Forms.TextBox();
            this._tbPaVer = new DRAVEVIO.Robotics.Tps.Windows.Forms.TextBox();
            this._tbInVer = new DRAVEVIO.Robotics.Tps.Windows.Forms.TextBox();
            this.SuspendLayout();
            //
            // _tlPSVer
            //
            this._tlPSVer.Font = DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this._tlPSVer.Location = new System.Drawing.Point(15, 51);
            this._tlPSVer.Size = new System.Drawing.Size(240, 27);
            this._tlPSVer.TabIndex = 0;
            this._tlPSVer.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this._tlPSVer.Title = ResourceManager.GetString("RPC_TXT_S_G2_PSVER");
            //
            // _tlPaVer
            //
            this._tlPaVer.Font = DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this._tlPaVer.Location = new System.Drawing.Point(15, 118);
            this._tlPaVer.Size = new System.Drawing.Size(240, 27);
            this._tlPaVer.TabIndex = 0;
            this._tlPaVer.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this._tlPaVer.Title = ResourceManager.GetString("RPC_TXT_S_G2_PAVER");
            //
            // _tlInVer
            //
            this._tlInVer.Font = DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this._tlInVer.Location = new System.Drawing.Point(15, 184);
            this._tlInVer.Size = new System.Drawing.Size(251, 27);
            this._tlInVer.TabIndex = 0;
            this._tlInVer.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this._tlInVer.Title = ResourceManager.GetString("RPC_TXT_S_G2_INVER");
            //
            // _tbPSVer
            //
            this._tbPSVer.CaretVisible = false;
            this._tbPSVer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._tbPSVer.Font = DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this._tbPSVer.Location = new System.Drawing.Point(239, 51);
            this._tbPSVer.Multiline = true;
            this._tbPSVer.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this._tbPSVer.SelectionLength = 0;
            this._tbPSVer.SelectionStart = 0;
            this._tbPSVer.SelectionVisible = false;
            this._tbPSVer.Size = new System.Drawing.Size(79, 27);
            this._tbPSVer.TabIndex = 1;
            this._tbPSVer.Text = "";
            this._tbPSVer.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this._tbPSVer.WordWrap = true;
            //
            // _tbPaVer
            //
            this._tbPaVer.CaretVisible = false;
            this._tbPaVer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._tbPaVer.Font = DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this._tbPaVer.Location = new System.Drawing.Point(239, 118);
            this._tbPaVer.Multiline = true;
            this._tbPaVer.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this._tbPaVer.SelectionLength = 0;
            this._tbPaVer.SelectionStart = 0;
            this._tbPaVer.SelectionVisible = false;
            this._tbPaVer.Size = new System.Drawing.Size(79, 27);
            this._tbPaVer.TabIndex = 1;
            this._tbPaVer.Text = "";
            this._tbPaVer.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this._tbPaVer.WordWrap = true;
            //
            // _tbInVer
            //
            this._tbInVer.CaretVisible = false;
            this._tbInVer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._tbInVer.Font = DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this._tbInVer.Location = new System.Drawing.Point(239, 184);
            this._tbInVer.Multiline = true;
            this._tbInVer.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this._tbInVer.SelectionLength = 0;
            this._tbInVer.SelectionStart = 0;
            this._tbInVer.SelectionVisible = false;
            this._tbInVer.Size = new System.Drawing.Size(79, 27);
            this._tbInVer.TabIndex = 1;
            this._tbInVer.Text = "";
            this._tbInVer.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this._tbInVer.WordWrap = true;
            //
            // radioButton1
            //
            this.radioButton1.Font = DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this.radioButton1.Location = new System.Drawing.Point(18, 51);
            this.radioButton1.Size = new System.Drawing.Size(170, 36);
            this.radioButton1.TabIndex = 9;
            this.radioButton1.Text = ResourceManager.GetString("RPC_TXT_S_G1_AS") + " 1";
            //
            // radioButton2
            //
            this.radioButton2.Font = DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this.radioButton2.Location = new System.Drawing.Point(18, 93);
            this.radioButton2.Size = new System.Drawing.Size(170, 36);
            this.radioButton2.TabIndex = 9;
            this.radioButton2.Text = ResourceManager.GetString("RPC_TXT_S_G1_AS") + " 2";
            //
            // radioButton3
            //
            this.radioButton3.Font = DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this.radioButton3.Location = new System.Drawing.Point(18, 135);
            this.radioButton3.Size = new System.Drawing.Size(170, 36);
            this.radioButton3.TabIndex = 9;
            this.radioButton3.Text = ResourceManager.GetString("RPC_TXT_S_G1_AS") + " 3";
            //
            // radioButton4
            //
            this.radioButton4.Font = DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this.radioButton4.Location = new System.Drawing.Point(18, 177);
            this.radioButton4.Size = new System.Drawing.Size(170, 36);
            this.radioButton4.TabIndex = 9;
            this.radioButton4.Text = ResourceManager.GetString("RPC_TXT_S_G1_AS") + " 4";
            //
            // _gbRobSelection
            //
            this._gbRobSelection.Controls.Add(this.radioButton4);
            this._gbRobSelection.Controls.Add(this.radioButton3);
            this._gbRobSelection.Controls.Add(this.radioButton2);
            this._gbRobSelection.Controls.Add(this.radioButton1);
            this._gbRobSelection.HorizontalAlign = DRAVEVIO.Robotics.Tps.Windows.Forms.HorAlign.Left;
            this._gbRobSelection.LineStyle = DRAVEVIO.Robotics.Tps.Windows.Forms.LineStyle.None;
            this._gbRobSelection.Location = new System.Drawing.Point(21, 41);
            this._gbRobSelection.Name = "_gbRobSelection";
            this._gbRobSelection.Size = new System.Drawing.Size(190, 273);
            this._gbRobSelection.Title = ResourceManager.GetString("RPC_TXT_S_G1_TITLE");
            this._gbRobSelection.VerticalAlign = DRAVEVIO.Robotics.Tps.Windows.Forms.VerAlign.Middle;
            //
            // _gbSysInformation
            //
            this._gbSysInformation.Controls.Add(this._tbPSVer);
            this._gbSysInformation.Controls.Add(this._tbPaVer);
            this._gbSysInformation.Controls.Add(this._tbInVer);
            this._gbSysInformation.Controls.Add(this._tlInVer);
            this._gbSysInformation.Controls.Add(this._tlPaVer);
            this._gbSysInformation.Controls.Add(this._tlPSVer);
            this._gbSysInformation.HorizontalAlign = DRAVEVIO.Robotics.Tps.Windows.Forms.HorAlign.Left;
            this._gbSysInformation.LineStyle = DRAVEVIO.Robotics.Tps.Windows.Forms.LineStyle.None;
            this._gbSysInformation.Location = new System.Drawing.Point(250, 41);
            this._gbSysInformation.Name = "_gbSysInformation";
            this._gbSysInformation.Size = new System.Drawing.Size(344, 273);
            this._gbSysInformation.Title = ResourceManager.GetString("RPC_TXT_S_G2_TITLE");
            this._gbSysInformation.VerticalAlign = DRAVEVIO.Robotics.Tps.Windows.Forms.VerAlign.Middle;
            //
            // pictureBox1
            //
            this.pictureBox1.Image = (System.Drawing.Image)ResourceManager.GetObject("RPC_IMAGE_ROB");
            this.pictureBox1.Location = new System.Drawing.Point(602, 0);
            this.pictureBox1.Size = new System.Drawing.Size(24, 24);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox1.TabIndex = 1;
            //
            // _tlRobIndex
            //
            this._tlRobIndex.Font = DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font11b;
            this._tlRobIndex.Location = new System.Drawing.Point(465, 2);
            this._tlRobIndex.Size = new System.Drawing.Size(130, 22);
            this._tlRobIndex.TabIndex = 7;
            this._tlRobIndex.TextAlignment = System.Drawing.ContentAlignment.TopRight;
            //
            // menuItem1
            //
            this.menuItem1.Checked = false;
            this.menuItem1.DockToRight = true;
            this.menuItem1.Enabled = true;
            this.menuItem1.Image = null;
            this.menuItem1.ImageSelected = null;
            this.menuItem1.Index = 1;
            this.menuItem1.Pressed = false;
            this.menuItem1.Text = ResourceManager.GetString("RPC_TXT_S_MI_OK");
            this.menuItem1.Toggle = false;
            this.menuItem1.Width = 128;
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            //
            // menuItem2
            //
            this.menuItem2.Checked = false;
            this.menuItem2.DockToRight = true;
            this.menuItem2.Enabled = true;
            this.menuItem2.Image = null;
            this.menuItem2.ImageSelected = null;
            this.menuItem2.Index = 2;
            this.menuItem2.Pressed = false;
            this.menuItem2.Text = ResourceManager.GetString("RPC_TXT_S_MI_CANCEL");
            this.menuItem2.Toggle = false;
            this.menuItem2.Width = 128;
            this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
            //
            // menuItem3
            //
            this.menuItem3.Checked = false;
            this.menuItem3.DockToRight = true;
            this.menuItem3.Enabled = true;
            this.menuItem3.Image = null;
            this.menuItem3.ImageSelected = null;
            this.menuItem3.Index = 0;
            this.menuItem3.Pressed = false;
            this.menuItem3.Text = ResourceManager.GetString("RPC_TXT_S_MI_APPLY");
            this.menuItem3.Toggle = false;
            this.menuItem3.Width = 128;
            this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
            //
            // view_Settings
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Size = new System.Drawing.Size(640, 390);
            this.MainMenu.MenuItems.Add(this.menuItem3);
            this.MainMenu.MenuItems.Add(this.menuItem1);
            this.MainMenu.MenuItems.Add(this.menuItem2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this._tlRobIndex);
            this.Controls.Add(this._gbSysInformation);
            this.Controls.Add(this._gbRobSelection);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.Controls.SetChildIndex(this._tlRobIndex, 0);
            this.Controls.SetChildIndex(this._gbRobSelection, 0);
            this.Controls.SetChildIndex(this._gbSysInformation, 0);
            this.Text = ResourceManager.GetString("RPC_TXT_S_TITLE");
            this.ResumeLayout(false);
        }
        #endregion

        private PictureBox pictureBox1;
        private TpsLabel _tlRobIndex;
        private GroupBox _gbRobSelection;
        private GroupBox _gbSysInformation;
        private MenuItem menuItem1;
        private MenuItem menuItem2;
        private MenuItem menuItem3;
        private RadioButton radioButton1;
        private RadioButton radioButton2;
        private RadioButton radioButton3;
        private RadioButton radioButton4;
        private byte _byteRob;
        private TpsLabel _tlPSVer;
        private TpsLabel _tlPaVer;
        private TpsLabel _tlInVer;
        private TextBox _tbPSVer;
        private TextBox _tbPaVer;
        private TextBox _tbInVer;
	}
}
