/*
 * Restores memory channels from a backup XML file chosen by the user, after a yes/no confirmation.
 * The file is copied to the controller's local directory and parsed. Each MemoryChannel element
 * inside the first BackupPRCMemory element is saved through a DeviceNetManager, and the progress
 * bar is advanced after each one. Then every channel from 0 to 89 that is in use but absent from
 * the backup is deleted. The manager is kept in a field so that Dispose can release it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DRAVEVIO.Robotics.Tps.Taf;
using DRAVEVIO.Robotics.Tps;
using System.Xml;
using DRAVEVIO.Robotics.Controllers;
using DRAVEVIO.Robotics.AW.PowerSources.RPC.Base;
using System.Collections;
using System.Text;

namespace DRAVEVIO.Robotics.AW.PowerSources.RPC.BackupRestore
{
	/// <summary>
	/// This class shows the RPC restore dialog.
	/// </summary>
	public class view_Restore : IntegratedPSRPCBaseDialog
	{
		// Declare the controls of the Restore dialog.
		private DRAVEVIO.Robotics.Tps.Windows.Forms.BarGraph bg_backupprogress;
        private DRAVEVIO.Robotics.Tps.Windows.Forms.TextBox _tbIntro;
        private DRAVEVIO.Robotics.Tps.Windows.Forms.Button btn_fileBrowse;
        private DRAVEVIO.Robotics.Tps.Windows.Forms.DataEditor de_filename;
        private DRAVEVIO.Robotics.Tps.Windows.Forms.TpsLabel tpsLabel4;
        private DRAVEVIO.Robotics.Tps.Windows.Forms.MenuItem menu_restore;
        private DRAVEVIO.Robotics.Tps.Windows.Forms.MenuItem menu_cancel;
        private DRAVEVIO.Robotics.Tps.Windows.Forms.GTPUOpenFileDialog gtpuOpenFileDialog1;
        /// <summary>
        /// Created anew for each confirmed restore and released by Dispose or by the next restore.
        /// </summary>
        private DeviceNetManager _deviceNetManager = null;
        private DRAVEVIO.Robotics.Tps.Windows.Forms.TpsLabel _tlRobIndex;
        private DRAVEVIO.Robotics.Tps.Windows.Forms.PictureBox pictureBox1;
        


		/// <summary>
		/// The constructor.
		/// </summary>
        public view_Restore()
		{
            // Controls must exist before the defaults below are set on them; any failure while
            // setting those defaults is swallowed.
            InitializeComponent();
            try
            {
                // Default path shown until the user picks a file through the browse dialog.
                de_filename.Text = "ctrl:/hd0a/";
                _tlRobIndex.Text = ResourceManager.GetString("RPC_TXT_TITLE_ARCSYS") + "_" + RobIndex.ToString();
                pictureBox1.BringToFront();
            }
            catch { }
        }

        protected override void Dispose(bool disposing)
        {
            // The IsDisposed check stops a second call from disposing the manager or the base
            // dialog again.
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
                    }
                }
                finally
                {
                    // Runs in finally so the base dialog is disposed even if releasing the manager
                    // throws.
                    base.Dispose(disposing);
                }
            }
        }

		/// <summary>
		/// This method is called from the constructor of this class.
		/// Initializes all dialog components from language dependent text.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(view_Restore));
            this.bg_backupprogress = new DRAVEVIO.Robotics.Tps.Windows.Forms.BarGraph();
            this._tbIntro = new DRAVEVIO.Robotics.Tps.Windows.Forms.TextBox();
            this.btn_fileBrowse = new DRAVEVIO.Robotics.Tps.Windows.Forms.Button();
            this.de_filename = new DRAVEVIO.Robotics.Tps.Windows.Forms.DataEditor();
            this.tpsLabel4 = new DRAVEVIO.Robotics.Tps.Windows.Forms.TpsLabel();
            this.menu_restore = new DRAVEVIO.Robotics.Tps.Windows.Forms.MenuItem();
            this.menu_cancel = new DRAVEVIO.Robotics.Tps.Windows.Forms.MenuItem();
            this.gtpuOpenFileDialog1 = new DRAVEVIO.Robotics.Tps.Windows.Forms.GTPUOpenFileDialog();
            this._tlRobIndex = new DRAVEVIO.Robotics.Tps.Windows.Forms.TpsLabel();
            this.pictureBox1 = new DRAVEVIO.Robotics.Tps.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // bg_backupprogress
            // 
            this.bg_backupprogress.BarColor = System.Drawing.Color.Green;
            this.bg_backupprogress.Font = DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this.bg_backupprogress.Location = new System.Drawing.Point(18, 301);
            this.bg_backupprogress.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.bg_backupprogress.Size = new System.Drawing.Size(608, 18);
            this.bg_backupprogress.TabIndex = 13;
            this.bg_backupprogress.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.bg_backupprogress.ValuePlacement = DRAVEVIO.Robotics.Tps.Windows.Forms.BarValuePlacement.Left;
            // 
            // _tbIntro
            // 
            this._tbIntro.CaretVisible = false;
            this._tbIntro.Font = DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this._tbIntro.Location = new System.Drawing.Point(12, 30);
            this._tbIntro.Multiline = true;
            this._tbIntro.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this._tbIntro.SelectionLength = 0;
            this._tbIntro.SelectionStart = 0;
            this._tbIntro.SelectionVisible = false;
            this._tbIntro.Size = new System.Drawing.Size(580, 120);
            this._tbIntro.TabIndex = 1;
            this._tbIntro.Text = ResourceManager.GetString("RPC_TXT_BR_R_LABEL1");
            this._tbIntro.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this._tbIntro.WordWrap = true;
            // 
            // btn_fileBrowse
            // 
            this.btn_fileBrowse.BackColor = System.Drawing.SystemColors.Control;
            this.btn_fileBrowse.BackgroundImage = null;
            this.btn_fileBrowse.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.btn_fileBrowse.Font = DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this.btn_fileBrowse.Image = null;
            this.btn_fileBrowse.Location = new System.Drawing.Point(502, 272);
            this.btn_fileBrowse.Size = new System.Drawing.Size(124, 30);
            this.btn_fileBrowse.TabIndex = 12;
            this.btn_fileBrowse.Text = ResourceManager.GetString("RPC_TXT_BR_R_BTN_BROWSE");
            this.btn_fileBrowse.TextAlign = DRAVEVIO.Robotics.Tps.Windows.Forms.ContentAlignmentDRAVEVIO.MiddleCenter;
            this.btn_fileBrowse.Click += new System.EventHandler(this.btn_fileBrowse_Click);
            // 
            // de_filename
            // 
            this.de_filename.BackColor = System.Drawing.Color.Gainsboro;
            this.de_filename.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            ((DRAVEVIO.Robotics.Tps.Windows.Forms.TextBox)(this.de_filename)).CaretVisible = false;
            this.de_filename.Font = DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font13;
            this.de_filename.Location = new System.Drawing.Point(18, 272);
            ((DRAVEVIO.Robotics.Tps.Windows.Forms.TextBox)(this.de_filename)).Multiline = true;
            ((DRAVEVIO.Robotics.Tps.Windows.Forms.TextBox)(this.de_filename)).ScrollBars = System.Windows.Forms.ScrollBars.None;
            ((DRAVEVIO.Robotics.Tps.Windows.Forms.TextBox)(this.de_filename)).SelectionLength = 0;
            ((DRAVEVIO.Robotics.Tps.Windows.Forms.TextBox)(this.de_filename)).SelectionStart = 0;
            ((DRAVEVIO.Robotics.Tps.Windows.Forms.TextBox)(this.de_filename)).SelectionVisible = false;
            this.de_filename.Size = new System.Drawing.Size(488, 30);
            this.de_filename.TabIndex = 11;
            this.de_filename.Text = "";
            ((DRAVEVIO.Robotics.Tps.Windows.Forms.TextBox)(this.de_filename)).TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // tpsLabel4
            // 
            this.tpsLabel4.Font = DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font11b;
            this.tpsLabel4.Location = new System.Drawing.Point(15, 237);
            this.tpsLabel4.Size = new System.Drawing.Size(174, 22);
            this.tpsLabel4.TabIndex = 10;
            this.tpsLabel4.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.tpsLabel4.Title = ResourceManager.GetString("RPC_TXT_BR_R_LABEL2");
            // 
            // menu_restore
            // 
            this.menu_restore.Checked = false;
            this.menu_restore.DockToRight = true;
            this.menu_restore.Enabled = true;
            this.menu_restore.Image = null;
            this.menu_restore.ImageSelected = null;
            this.menu_restore.Index = 0;
            this.menu_restore.Pressed = false;
            this.menu_restore.Text = ResourceManager.GetString("RPC_TXT_BR_R_MI_RESTORE");
            this.menu_restore.Toggle = false;
            this.menu_restore.Width = 128;
            this.menu_restore.Click += new System.EventHandler(this.menu_restore_Click);
            // 
            // menu_cancel
            // 
            this.menu_cancel.Checked = false;
            this.menu_cancel.DockToRight = true;
            this.menu_cancel.Enabled = true;
            this.menu_cancel.Image = null;
            this.menu_cancel.ImageSelected = null;
            this.menu_cancel.Index = 1;
            this.menu_cancel.Pressed = false;
            this.menu_cancel.Text = ResourceManager.GetString("RPC_TXT_BR_R_MI_CANCEL");
            this.menu_cancel.Toggle = false;
            this.menu_cancel.Width = 128;
            this.menu_cancel.Click += new System.EventHandler(this.menu_cancel_Click);
            // 
            // gtpuOpenFileDialog1
            // 
            this.gtpuOpenFileDialog1.AddExtension = true;
            this.gtpuOpenFileDialog1.ControlBorderStyle = BorderStyle.None;
            this.gtpuOpenFileDialog1.DefaultExt = "";
            this.gtpuOpenFileDialog1.Filter = "Xml files(*.xml)|*.xml|All files|*.*";
            this.gtpuOpenFileDialog1.FilterIndex = 1;
            this.gtpuOpenFileDialog1.FormAppearance = false;
            this.gtpuOpenFileDialog1.Icon = null;
            this.gtpuOpenFileDialog1.Size = new System.Drawing.Size(639, 390);
            this.gtpuOpenFileDialog1.Title = ResourceManager.GetString("RPC_TXT_BR_R_TITLE");
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = (System.Drawing.Image)ResourceManager.GetObject("RPC_IMAGE_ROB");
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
            // view_Restore
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.bg_backupprogress);
            this.Controls.Add(this._tbIntro);
            this.Controls.Add(this.btn_fileBrowse);
            this.Controls.Add(this.de_filename);
            this.Controls.Add(this.tpsLabel4);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this._tlRobIndex);
            this.MainMenu.MenuItems.Add(this.menu_restore);
            this.MainMenu.MenuItems.Add(this.menu_cancel);
            this.Size = new System.Drawing.Size(640, 390);
            this.Text = ResourceManager.GetString("RPC_TXT_BR_R_TITLE");
            this.Controls.SetChildIndex(this.tpsLabel4, 0);
            this.Controls.SetChildIndex(this.de_filename, 0);
            this.Controls.SetChildIndex(this.btn_fileBrowse, 0);
            this.Controls.SetChildIndex(this._tbIntro, 0);
            this.Controls.SetChildIndex(this.bg_backupprogress, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.Controls.SetChildIndex(this._tlRobIndex, 0);
            this.ResumeLayout(false);
        }

        #region OnClick Methods
        private void menu_cancel_Click(object sender, System.EventArgs e)
        {
            //Inherit from base class
            base.CloseMe();
        }

        private void btn_fileBrowse_Click(object sender, System.EventArgs e)
        {
            // Subscribes on each open; the handler unsubscribes itself, so repeated browsing never
            // stacks handlers.
            gtpuOpenFileDialog1.Closed += new EventHandler(gtpuOpenFileDialog1_Closed);
            gtpuOpenFileDialog1.ShowMe(this);
        }

        private void gtpuOpenFileDialog1_Closed(object sender, System.EventArgs e)
        {
            gtpuOpenFileDialog1.Closed -= new EventHandler(gtpuOpenFileDialog1_Closed);
            // On cancel the previously entered path is kept.
            if (gtpuOpenFileDialog1.DialogResult == DialogResult.OK)
            {
                de_filename.Text = gtpuOpenFileDialog1.FileName;
            }
        }

        private void menu_restore_Click(object sender, System.EventArgs e)
        {
            // The restore itself runs in MessageBox_Closing once the user answers.
            DRAVEVIO.Robotics.Tps.Windows.Forms.GTPUMessageBox.Show(this, new DRAVEVIO.Robotics.Tps.Windows.Forms.MessageBoxEventHandler(MessageBox_Closing), ResourceManager.GetString("RPC_MSG_JM_RESTORECONFIRM"), "Restore", MessageBoxIcon.Question, MessageBoxButtons.YesNo, new object());
        }

        private void MessageBox_Closing(object sender, DRAVEVIO.Robotics.Tps.Windows.Forms.MessageBoxEventArgs e)
        {
            if (e.DialogResult==DialogResult.Yes)
            {
                // Repaints the dialog before the restore work runs on this thread.
                this.Refresh();                	
                // Every channel ID from "0" to "89" starts at 1, meaning delete if in use; IDs
                // found in the backup are set to 0 below.
                Hashtable mcIDMapping = new Hashtable();//<ID,YesOrNo>
                for (int i = 0; i <= 89; i++)
                {
                    mcIDMapping[i.ToString()] = 1;
                }
                XmlDocument delmcAttributeDocument = new XmlDocument();
                delmcAttributeDocument.XmlResolver = null;
                // open xml file of mcAttribute
                try
                {
                    // A failure in this block is swallowed and leaves the document empty, so the
                    // search below finds no BackupPRCMemory and the backup-file error is shown.
                    Controller _controller = new Controller();
                    string fileName = de_filename.Text;
                    // Copies to a fixed name in the local directory, so each restore overwrites
                    // the previous copy.
                    string copyFile = _controller.FileSystem.LocalDirectory + "/temp.xml";
                    _controller.FileSystem.GetFile(fileName, copyFile);
                    delmcAttributeDocument.Load(copyFile);
                }
                catch { }
                try
                {
                    // This manager is kept in a field so that Dispose releases it. One from an
                    // earlier restore is released first.
                    if (_deviceNetManager != null)
                        _deviceNetManager.Dispose();
                    _deviceNetManager = new DeviceNetManager();
                    XmlNodeList nodeList = delmcAttributeDocument.GetElementsByTagName("BackupPRCMemory");
                    if (nodeList.Count == 0)
                    {
                        DRAVEVIO.Robotics.Tps.Windows.Forms.GTPUMessageBox.Show(this, null, ResourceManager.GetString("RPC_MSG_ERRINBACKUPFILE"));
                        return;
                    }
                    XmlDocument ser = new XmlDocument();
                    // Reparsing the first BackupPRCMemory element alone limits the MemoryChannel
                    // search to that section.
                    ser.LoadXml(nodeList[0].OuterXml);
                    XmlNodeList nodeInProject = ser.GetElementsByTagName("MemoryChannel");
                    // A backup section with no channels means every channel in use is deleted,
                    // because all mapping values are still 1.
                    if (nodeInProject.Count == 0)
                    {
                        // Read as one character per channel ID, where '1' at index i marks channel
                        // i as in use.
                        string usedIDInCtrl = _deviceNetManager.GetAvailableMemoryChannels();
                        for (int i = 0; i <= 89; i++)
                        {
                            if (mcIDMapping[i.ToString()].ToString() == "1" && usedIDInCtrl[i] == '1')
                            {
                                _deviceNetManager.DeleteMemoryChannel(Convert.ToByte(i));
                            }
                        }
                        DRAVEVIO.Robotics.Tps.Windows.Forms.GTPUMessageBox.Show(this, null, ResourceManager.GetString("RPC_MSG_NOMCINBACKUPFILE"), null, MessageBoxIcon.Asterisk, MessageBoxButtons.OK);

                        return;
                    }

                    bg_backupprogress.Value = 0;
                    bg_backupprogress.Refresh();

                    int geshu = 0;
                    foreach (XmlNode node in nodeInProject)
                    {
                        // Every MemoryChannel element needs a JobNumber attribute. Without it an
                        // exception is thrown, the outer catch reports it, and the remaining
                        // channels and the delete pass are skipped.
                        string iDOfMC = node.Attributes["JobNumber"].Value;
                        // Marked before reading, so a channel that fails to read is kept unchanged
                        // on the controller rather than deleted.
                        mcIDMapping[iDOfMC] = 0;
                        Hashtable mcAttribute = new Hashtable();
                        if (!ReadMemoryChannel(node, out mcAttribute))
                        {
                            // A failed channel is reported and skipped; the loop continues with
                            // the rest.
                            DRAVEVIO.Robotics.Tps.Windows.Forms.GTPUMessageBox.Show(this, null, ResourceManager.GetString("RPC_MSG_ERRINLOADPARA"));
                        }
                        else
                        {
                            _deviceNetManager.SaveMemoryChannel(Convert.ToByte(iDOfMC), mcAttribute);
                        }

                        geshu++;
                        // Integer division gives the percentage; with 3 channels the bar reads 33,
                        // 66, then 100.
                        bg_backupprogress.Value = (decimal)(geshu * 100 / nodeInProject.Count);
                        bg_backupprogress.Refresh();
                    }

                    // Re-read after the saves so deletion uses the controller's current state.
                    // JobNumbers outside 0 to 89 are never considered here.
                    string usedIDInCtrl2 = _deviceNetManager.GetAvailableMemoryChannels();
                    geshu = 0;
                    for (; geshu <= 89; geshu++)
                    {
                        if (mcIDMapping[geshu.ToString()].ToString() == "1" && usedIDInCtrl2[geshu] == '1')
                        {
                            _deviceNetManager.DeleteMemoryChannel(Convert.ToByte(geshu));
                        }
                    }
                    DRAVEVIO.Robotics.Tps.Windows.Forms.GTPUMessageBox.Show(this, null, ResourceManager.GetString("RPC_MSG_BR_R_RESTORESUCCESS"), ResourceManager.GetString("RPC_TXT_BR_R_RESTORERESULTTITLE"), MessageBoxIcon.Asterisk, MessageBoxButtons.OK);

                }
                catch
                {
                    // Catches failures from the manager, missing JobNumber attributes and ID
                    // conversion; the restore stops at that point.
                    DRAVEVIO.Robotics.Tps.Windows.Forms.GTPUMessageBox.Show(this, null, ResourceManager.GetString("RPC_MSG_ERRINLOADPARA"));
                }
            }            
        }
        
        /// <summary>
        /// Reads the parameters of a memory channel node from the backup file.
        /// </summary>
        /// <param name="xmlNode">The memory channel node</param>
        /// <param name="hash">Hash table receiving the name/value pairs</param>
        /// <returns></returns>
        private bool ReadMemoryChannel(XmlNode xmlNode,
                                       out Hashtable hash)
        {
            // Assigned first so the out parameter is set even when false is returned; on failure
            // it may hold some pairs.
            hash = new Hashtable();
            try
            {
                XmlDocument childrenInMcAttributeDoc = new XmlDocument();
                // The node is copied into its own document, whose only child is the channel
                // element itself.
                childrenInMcAttributeDoc.LoadXml(xmlNode.OuterXml);

                XmlNode keyNode;
                try
                {
                    foreach (XmlNode currNode in childrenInMcAttributeDoc.ChildNodes)
                    {
                        keyNode = currNode;
                        // Only direct children are read, so nested elements contribute their
                        // combined text as one value.
                        foreach (XmlNode tempNode in keyNode.ChildNodes)
                        {
                            // Each child element's name becomes a key and its text the value.
                            // Hashtable.Add throws on a repeated name, and the channel is then
                            // reported as unreadable.
                            hash.Add(tempNode.Name, tempNode.InnerText);
                        }
                    }
                }
                catch { return false; }            
            }
            catch
            {
                return false;
            }

            // True only when every child element was added without an exception.
            return true;
        }

        #endregion
	}
}
