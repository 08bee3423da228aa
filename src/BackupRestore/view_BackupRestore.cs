/*
 * Shows a dialog with two image buttons, Backup and Restore, each with a caption box below it. A
 * title label at the top right combines a resource string with RobIndex. Each button creates a new
 * child dialog, stores it in a field and shows it with this dialog as owner. The child is disposed
 * when it raises Closed. Dispose releases the Controller and any stored child dialogs.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using DRAVEVIO.Robotics.Tps.Windows.Forms;
using DRAVEVIO.Robotics.Controllers;
using DRAVEVIO.Robotics.AW.PowerSources.RPC.Base;




namespace DRAVEVIO.Robotics.AW.PowerSources.RPC.BackupRestore
{
    public class view_BackupRestore : IntegratedPSRPCBaseDialog
    {
        private DRAVEVIO.Robotics.Tps.Windows.Forms.MenuItem menu_cancel;
        private DRAVEVIO.Robotics.Tps.Windows.Forms.Button btnBackup;
        private DRAVEVIO.Robotics.Tps.Windows.Forms.Button btnRestore;
        private DRAVEVIO.Robotics.Tps.Windows.Forms.TextBox _tbBackup;
        private DRAVEVIO.Robotics.Tps.Windows.Forms.TextBox _tbRestore;

        /// <summary>
        /// Created in the constructor and released in Dispose.
        /// </summary>
        private Controller _controller;
        /// <summary>
        /// Holds the child dialog opened most recently, so Dispose can release it if it still
        /// exists.
        /// </summary>
        private view_backup _viewBackup;
        private view_Restore _viewRestore;
        private DRAVEVIO.Robotics.Tps.Windows.Forms.PictureBox pictureBox1;
        private TpsLabel _tlRobIndex;

        public view_BackupRestore()
        {
            InitializeComponent();

            try
            {
                _controller = new Controller();
                // For example, RobIndex 2 gives the title text followed by "_2". If any step in
                // this block throws, the later steps are skipped silently, so the label can stay
                // blank.
                _tlRobIndex.Text = ResourceManager.GetString("RPC_TXT_TITLE_ARCSYS") + "_" + RobIndex;
                // Keeps the icon drawn above the label, whose bounds start to its left.
                pictureBox1.BringToFront();
            }
            catch {}
        }

        protected override void Dispose(bool disposing)
        {

            // Only the first Dispose call does any work. Later calls skip both the cleanup and the
            // base call.
            if (!IsDisposed)
            {
                try
                {
                    if (disposing)
                    {
                        if (_controller != null)
                        {
                            _controller.Dispose();
                            _controller = null;
                        }
                        if (_viewBackup != null)
                        {
                            _viewBackup.Dispose();
                            _viewBackup = null;
                        }
                        if (_viewRestore != null)
                        {
                            _viewRestore.Dispose();
                            _viewRestore = null;
                        }
                    }
                }
                finally
                {
                    // Runs in finally so the base class is released even if disposing a child
                    // dialog throws.
                    base.Dispose(disposing);
                }
            }
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(view_BackupRestore));
            this.menu_cancel = new DRAVEVIO.Robotics.Tps.Windows.Forms.MenuItem();
            this.btnBackup = new DRAVEVIO.Robotics.Tps.Windows.Forms.Button();
            this.btnRestore = new DRAVEVIO.Robotics.Tps.Windows.Forms.Button();
            this._tbBackup = new DRAVEVIO.Robotics.Tps.Windows.Forms.TextBox();
            this._tbRestore = new DRAVEVIO.Robotics.Tps.Windows.Forms.TextBox();
            this.pictureBox1 = new DRAVEVIO.Robotics.Tps.Windows.Forms.PictureBox();
            this._tlRobIndex = new DRAVEVIO.Robotics.Tps.Windows.Forms.TpsLabel();
            this.SuspendLayout();
            // 
            // menu_cancel
            // 
            this.menu_cancel.Checked = false;
            this.menu_cancel.DockToRight = true;
            this.menu_cancel.Enabled = true;
            this.menu_cancel.Image = null;
            this.menu_cancel.ImageSelected = null;
            this.menu_cancel.Index = 0;
            this.menu_cancel.Pressed = false;
            this.menu_cancel.Text = ResourceManager.GetString("RPC_TXT_BR_MI_CANCEL");
            this.menu_cancel.Toggle = false;
            this.menu_cancel.Width = 128;
            this.menu_cancel.Click += new System.EventHandler(this.menu_cancel_Click);
            // 
            // btnBackup
            // 
            this.btnBackup.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnBackup.BackgroundImage = null;
            this.btnBackup.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.btnBackup.Font = DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this.btnBackup.Image = ((System.Drawing.Image)(resources.GetObject("btnBackup.Image")));
            this.btnBackup.Location = new System.Drawing.Point(150, 120);
            this.btnBackup.Size = new System.Drawing.Size(64, 64);
            this.btnBackup.TabIndex = 2;
            this.btnBackup.Text = "";
            this.btnBackup.TextAlign = DRAVEVIO.Robotics.Tps.Windows.Forms.ContentAlignmentDRAVEVIO.MiddleLeft;
            this.btnBackup.Click += new System.EventHandler(this.btnBackup_Click);
            // 
            // btnRestore
            // 
            this.btnRestore.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnRestore.BackgroundImage = null;
            this.btnRestore.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.btnRestore.Font = DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this.btnRestore.Image = ((System.Drawing.Image)(resources.GetObject("btnRestore.Image")));
            this.btnRestore.Location = new System.Drawing.Point(418, 120);
            this.btnRestore.Size = new System.Drawing.Size(64, 64);
            this.btnRestore.TabIndex = 3;
            this.btnRestore.Text = "";
            this.btnRestore.TextAlign = DRAVEVIO.Robotics.Tps.Windows.Forms.ContentAlignmentDRAVEVIO.MiddleLeft;
            this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
            // 
            // _tbBackup
            // 
            this._tbBackup.CaretVisible = false;
            this._tbBackup.Font = DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this._tbBackup.Location = new System.Drawing.Point(82, 210);
            this._tbBackup.Multiline = true;
            this._tbBackup.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this._tbBackup.SelectionLength = 0;
            this._tbBackup.SelectionStart = 0;
            this._tbBackup.SelectionVisible = false;
            this._tbBackup.Size = new System.Drawing.Size(200, 100);
            this._tbBackup.TabIndex = 1;
            this._tbBackup.Text = ResourceManager.GetString("RPC_TXT_BR_BTN_BACKUP");
            this._tbBackup.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._tbBackup.WordWrap = true;
            // 
            // _tbRestore
            // 
            this._tbRestore.CaretVisible = false;
            this._tbRestore.Font = DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this._tbRestore.Location = new System.Drawing.Point(350, 210);
            this._tbRestore.Multiline = true;
            this._tbRestore.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this._tbRestore.SelectionLength = 0;
            this._tbRestore.SelectionStart = 0;
            this._tbRestore.SelectionVisible = false;
            this._tbRestore.Size = new System.Drawing.Size(200, 100);
            this._tbRestore.TabIndex = 1;
            this._tbRestore.Text = ResourceManager.GetString("RPC_TXT_BR_BTN_RESTORE");
            this._tbRestore.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._tbRestore.WordWrap = true;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(ResourceManager.GetObject("RPC_IMAGE_ROB")));
            this.pictureBox1.Location = new System.Drawing.Point(602, 0);
            this.pictureBox1.Size = new System.Drawing.Size(24, 24);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox1.TabIndex = 0;
            // 
            // _tlRobIndex
            // 
            this._tlRobIndex.Font = DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font11b;
            this._tlRobIndex.Location = new System.Drawing.Point(465, 2);
            this._tlRobIndex.Size = new System.Drawing.Size(130, 22);
            this._tlRobIndex.TabIndex = 7;
            this._tlRobIndex.TextAlignment = System.Drawing.ContentAlignment.TopRight;
            // 
            // view_BackupRestore
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this._tbBackup);
            this.Controls.Add(this.btnBackup);
            this.Controls.Add(this._tbRestore);
            this.Controls.Add(this.btnRestore);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this._tlRobIndex);
            this.MainMenu.MenuItems.Add(menu_cancel);
            this.Size = new System.Drawing.Size(640, 390);
            this.Text = ResourceManager.GetString("RPC_TXT_BR_TITLE");
            this.Controls.SetChildIndex(this.btnRestore, 0);
            this.Controls.SetChildIndex(this._tbBackup, 0);
            this.Controls.SetChildIndex(this._tbRestore, 0);
            this.Controls.SetChildIndex(this.btnBackup, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.Controls.SetChildIndex(this._tlRobIndex, 0);
            this.ResumeLayout(false);

        }

        #region Event Handlers

        /// <summary>
        /// Handles the Click event of the menu_cancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void menu_cancel_Click(object sender, EventArgs e)
        {
            // Close the dialog
            CloseMe();
        }

        private void btnBackup_Click(object sender, EventArgs e)
        {
            // A new child dialog is created on each click.
            _viewBackup = new view_backup();

            _viewBackup.ShowMe(this);
            _viewBackup.Closed += new EventHandler(_viewBackup_Closed);
        }

        private void _viewBackup_Closed(object sender, EventArgs e)
        {
            // Releases the child dialog as soon as the user closes it.
            _viewBackup.Dispose();
        }

        private void btnRestore_Click(object sender, EventArgs e)
        {
            _viewRestore = new view_Restore();

            _viewRestore.ShowMe(this);
            _viewRestore.Closed += new EventHandler(_viewRestore_Closed);
        }

        private void _viewRestore_Closed(object sender, EventArgs e)
        {
            // Same cleanup as for the backup dialog.
            _viewRestore.Dispose();
        }

        #endregion
        
    }
}
