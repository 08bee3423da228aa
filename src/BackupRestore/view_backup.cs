/*
 * Backs up the memory channels of an RPC unit to an XML file on the controller. The constructor
 * proposes a default target path built from the remote directory, robot index and current date.
 * Browse opens a save dialog, and its Closed handler copies the chosen name into the filename box.
 * The backup menu item asks a DeviceNetManager which channels are in use, reads each one into an
 * XML document, writes it to a local scratch file and copies that file to the target path while a
 * bar graph tracks progress. Dispose releases the controller and manager held in fields.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Collections;

using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DRAVEVIO.Robotics.Tps;
using DRAVEVIO.Robotics.Tps.Windows.Forms;
using DRAVEVIO.Robotics.AW.PowerSources.RPC.Base;
using DRAVEVIO.Robotics.Controllers;
using DRAVEVIO.Robotics.Controllers.ConfigurationDomain;
using DRAVEVIO.Robotics.Controllers.IOSystemDomain;
using DRAVEVIO.Robotics.Controllers.FileSystemDomain;



namespace DRAVEVIO.Robotics.AW.PowerSources.RPC.BackupRestore
{
    public class view_backup : IntegratedPSRPCBaseDialog
    {
        private DRAVEVIO.Robotics.Tps.Windows.Forms.MenuItem menu_b;
        private DRAVEVIO.Robotics.Tps.Windows.Forms.MenuItem menu_c;
        private DRAVEVIO.Robotics.Tps.Windows.Forms.TpsLabel tpsLabel4;
        private DRAVEVIO.Robotics.Tps.Windows.Forms.TextBox _tbIntro;
        private DRAVEVIO.Robotics.Tps.Windows.Forms.DataEditor de_filename;
        private DRAVEVIO.Robotics.Tps.Windows.Forms.Button btn_fileBrowse;
        private DRAVEVIO.Robotics.Tps.Windows.Forms.GTPUSaveFileDialog gtpuSaveFileDialog1;
        private DRAVEVIO.Robotics.AW.PowerSources.RPC.Base.DeviceNetManager _deviceNetManager;
        private DRAVEVIO.Robotics.Tps.Windows.Forms.BarGraph bg_backupprogress;
        private DRAVEVIO.Robotics.Tps.Windows.Forms.PictureBox pictureBox1;
        private DRAVEVIO.Robotics.Tps.Windows.Forms.TpsLabel _tlRobIndex;

        /// <summary>
        /// Created in the constructor and used for the local and remote directories and for the
        /// file transfer; it is disposed with the dialog.
        /// </summary>
        Controller _controller;

        public view_backup()
        {
            InitializeComponent();
            _controller = new Controller();

            try
            {
                // The base constructor runs first, so ResourceManager and the shared RobIndex have
                // already been set up by the time this line runs.
                _tlRobIndex.Text = ResourceManager.GetString("RPC_TXT_TITLE_ARCSYS") + "_" + RobIndex.ToString();

                pictureBox1.BringToFront();

                // Each '/' in the short date becomes '_' so the date can go into a file name; any
                // other separator the culture uses is kept as is.
                DateTime filedate = DateTime.Now;
                string filedate2 = filedate.ToShortDateString();
                string filedate3 = "";
                for (int i = 0; i < filedate2.Length; i++)
                {
                    if (filedate2[i] == '/')
                    {
                        filedate3 += '_';
                    }
                    else
                    {
                        filedate3 += filedate2[i];
                    }
                }				
                
                // With RobIndex 1 this gives ctrl:<remote directory>/Backup_RPC1_<date>.xml. An
                // exception anywhere above skips the rest of the block and leaves the label and
                // default name empty.
                de_filename.Text = "ctrl:" + _controller.FileSystem.RemoteDirectory.ToString() + "/Backup_RPC" + RobIndex.ToString() + "_" + filedate3 + ".xml";
            }
            catch
            {
            }
        }

        /// <summary>
        /// IsDisposed guards the body, and each field is nulled after disposal, so a repeated call
        /// does not dispose anything again; base.Dispose runs in finally even when a child's
        /// Dispose throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
           if(!IsDisposed)
           {
              try
              {
                 if (disposing)
                 {
                    if(_deviceNetManager != null)
                    {
                       _deviceNetManager.Dispose();
                       _deviceNetManager = null;
                    }

                    if(_controller != null)
                    {
                       _controller.Dispose();
                       _controller = null;
                    }
                 }
              }
              finally
              {
                 base.Dispose(disposing);
              }
           }
        }

        /// <summary>
        /// Control texts come from ResourceManager, so this relies on the base constructor having
        /// loaded the strings. Each SetChildIndex call moves a control to index 0, so the last one
        /// listed ends up frontmost.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(view_backup));
            menu_b = new DRAVEVIO.Robotics.Tps.Windows.Forms.MenuItem();
            menu_c = new DRAVEVIO.Robotics.Tps.Windows.Forms.MenuItem();
            _tbIntro = new DRAVEVIO.Robotics.Tps.Windows.Forms.TextBox();
            tpsLabel4 = new DRAVEVIO.Robotics.Tps.Windows.Forms.TpsLabel();
            de_filename = new DRAVEVIO.Robotics.Tps.Windows.Forms.DataEditor();
            btn_fileBrowse = new DRAVEVIO.Robotics.Tps.Windows.Forms.Button();
            gtpuSaveFileDialog1 = new DRAVEVIO.Robotics.Tps.Windows.Forms.GTPUSaveFileDialog();
            bg_backupprogress = new DRAVEVIO.Robotics.Tps.Windows.Forms.BarGraph();
            pictureBox1 = new DRAVEVIO.Robotics.Tps.Windows.Forms.PictureBox();
            _tlRobIndex = new DRAVEVIO.Robotics.Tps.Windows.Forms.TpsLabel();
            this.SuspendLayout();
            // 
            // menu_b
            // 
            menu_b.Checked = false;
            menu_b.DockToRight = true;
            menu_b.Enabled = true;
            menu_b.Image = null;
            menu_b.ImageSelected = null;
            menu_b.Index = 0;
            menu_b.Pressed = false;
            menu_b.Text = ResourceManager.GetString("RPC_TXT_BR_B_MI_BACKUP");
            menu_b.Toggle = false;
            menu_b.Width = 128;
            menu_b.Click += new System.EventHandler(this.menu_b_Click);
            // 
            // menu_c
            // 
            menu_c.Checked = false;
            menu_c.DockToRight = true;
            menu_c.Enabled = true;
            menu_c.Image = null;
            menu_c.ImageSelected = null;
            menu_c.Index = 1;
            menu_c.Pressed = false;
            menu_c.Text = ResourceManager.GetString("RPC_TXT_BR_B_MI_CANCEL");
            menu_c.Toggle = false;
            menu_c.Width = 128;
            menu_c.Click += new System.EventHandler(this.menu_c_Click);
            // 
            // _tbIntro
            // 
            _tbIntro.CaretVisible = false;
            _tbIntro.Font = DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            _tbIntro.Location = new System.Drawing.Point(12, 30);
            _tbIntro.Multiline = true;
            _tbIntro.ScrollBars = System.Windows.Forms.ScrollBars.None;
            _tbIntro.SelectionLength = 0;
            _tbIntro.SelectionStart = 0;
            _tbIntro.SelectionVisible = false;
            _tbIntro.Size = new System.Drawing.Size(580, 120);
            _tbIntro.TabIndex = 1;
            _tbIntro.Text = ResourceManager.GetString("RPC_TXT_BR_B_LABEL1");
            _tbIntro.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            _tbIntro.WordWrap = true;
            // 
            // tpsLabel4
            // 
            tpsLabel4.Font = DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font11b;
            tpsLabel4.Location = new System.Drawing.Point(12, 239);
            tpsLabel4.Size = new System.Drawing.Size(174, 22);
            tpsLabel4.TabIndex = 3;
            tpsLabel4.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            tpsLabel4.Title = ResourceManager.GetString("RPC_TXT_BR_B_LABEL2");
            // 
            // de_filename
            // 
            de_filename.BackColor = System.Drawing.Color.Gainsboro;
            de_filename.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            de_filename.CaretVisible = false;
            de_filename.Font = DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font13;
            de_filename.Location = new System.Drawing.Point(15, 274);
            de_filename.Multiline = true;
            de_filename.ScrollBars = System.Windows.Forms.ScrollBars.None;
            de_filename.SelectionLength = 0;
            de_filename.SelectionStart = 0;
            de_filename.SelectionVisible = false;
            de_filename.Size = new System.Drawing.Size(488, 30);
            de_filename.TabIndex = 5;
            de_filename.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // btn_fileBrowse
            // 
            btn_fileBrowse.BackColor = System.Drawing.SystemColors.Control;
            btn_fileBrowse.BackgroundImage = null;
            btn_fileBrowse.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            btn_fileBrowse.Font = DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            btn_fileBrowse.Image = null;
            btn_fileBrowse.Location = new System.Drawing.Point(499, 274);
            btn_fileBrowse.Size = new System.Drawing.Size(124, 30);
            btn_fileBrowse.TabIndex = 6;
            btn_fileBrowse.Text = ResourceManager.GetString("RPC_TXT_BR_B_BTN_BROWSE");
            btn_fileBrowse.TextAlign = DRAVEVIO.Robotics.Tps.Windows.Forms.ContentAlignmentDRAVEVIO.MiddleCenter;
            btn_fileBrowse.Click += new System.EventHandler(this.btn_fileBrowse_Click);
            // 
            // gtpuSaveFileDialog1
            // 
            gtpuSaveFileDialog1.AddExtension = true;
            gtpuSaveFileDialog1.ControlBorderStyle = System.Windows.Forms.BorderStyle.None;
            gtpuSaveFileDialog1.DefaultExt = "";
            gtpuSaveFileDialog1.Filter = "Xml files(*.xml)|*.xml|All files|*.*";
            gtpuSaveFileDialog1.FilterIndex = 1;
            gtpuSaveFileDialog1.FormAppearance = false;
            gtpuSaveFileDialog1.Icon = null;
            gtpuSaveFileDialog1.OverwritePrompt = true;
            gtpuSaveFileDialog1.Size = new System.Drawing.Size(639, 390);
            gtpuSaveFileDialog1.Title = ResourceManager.GetString("RPC_TXT_BR_B_TITLE");
            // 
            // bg_backupprogress
            // 
            bg_backupprogress.Font = DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            bg_backupprogress.Location = new System.Drawing.Point(15, 303);
            bg_backupprogress.Orientation = System.Windows.Forms.Orientation.Horizontal;
            bg_backupprogress.Size = new System.Drawing.Size(608, 18);
            bg_backupprogress.TabIndex = 7;
            bg_backupprogress.BarColor = System.Drawing.Color.Green;
            bg_backupprogress.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            bg_backupprogress.ValuePlacement = DRAVEVIO.Robotics.Tps.Windows.Forms.BarValuePlacement.Right;
            // 
            // pictureBox1
            // 
            pictureBox1.Image = ((System.Drawing.Image)(ResourceManager.GetObject("RPC_IMAGE_ROB")));
            pictureBox1.Location = new System.Drawing.Point(602, 0);
            pictureBox1.Size = new System.Drawing.Size(24, 24);
            pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            pictureBox1.TabIndex = 0;
            // 
            // _tlRobIndex
            // 
            _tlRobIndex.Font = DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font11b;
            _tlRobIndex.Location = new System.Drawing.Point(465, 2);
            _tlRobIndex.Size = new System.Drawing.Size(130, 22);
            _tlRobIndex.TabIndex = 7;
            _tlRobIndex.TextAlignment = System.Drawing.ContentAlignment.TopRight;
            // 
            // view_backup
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(bg_backupprogress);
            this.Controls.Add(_tbIntro);
            this.Controls.Add(btn_fileBrowse);
            this.Controls.Add(de_filename);
            this.Controls.Add(tpsLabel4);
            this.Controls.Add(pictureBox1);
            this.Controls.Add(_tlRobIndex);
            this.MainMenu.MenuItems.Add(menu_b);
            this.MainMenu.MenuItems.Add(menu_c);
            this.Size = new System.Drawing.Size(640, 390);
            this.Text = ResourceManager.GetString("RPC_TXT_BR_B_TITLE"); ;
            this.Controls.SetChildIndex(tpsLabel4, 0);
            this.Controls.SetChildIndex(de_filename, 0);
            this.Controls.SetChildIndex(btn_fileBrowse, 0);
            this.Controls.SetChildIndex(_tbIntro, 0);
            this.Controls.SetChildIndex(bg_backupprogress, 0);
            this.Controls.SetChildIndex(pictureBox1, 0);
            this.Controls.SetChildIndex(_tlRobIndex, 0);
            this.ResumeLayout(false);
        }

        private void menu_c_Click(object sender, System.EventArgs e)
        {
            CloseMe();
        }


        /// <summary>
        /// Repeats the constructor's date formatting but gives the dialog only a bare file name,
        /// with the remote directory as its starting folder.
        /// </summary>
        private void btn_fileBrowse_Click(object sender, System.EventArgs e)
        {
            DateTime filedate = DateTime.Now;
            string filedate2 = filedate.ToShortDateString();
            string filedate3="";
            for(int i=0;i<filedate2.Length;i++)
            {
                if(filedate2[i]=='/')
                {
                    filedate3+='_';
                }
                else
                {
                    filedate3+=filedate2[i];
                }
            }
            gtpuSaveFileDialog1.InitialDirectory = _controller.FileSystem.RemoteDirectory.ToString();
            gtpuSaveFileDialog1.FileName = "Backup_RPC" + RobIndex.ToString() + "_" + filedate3 + ".xml";
            
            // A handler is attached on every Browse press and detached again when it runs.
            gtpuSaveFileDialog1.Closed += new EventHandler(gtpuSaveFileDialog1_Closed);
            gtpuSaveFileDialog1.ShowMe(this);       
        }
        
        /// <summary>
        /// Only an OK result replaces the filename box; cancelling keeps the previous path.
        /// </summary>
        private void gtpuSaveFileDialog1_Closed(object sender, System.EventArgs e)
        {
           gtpuSaveFileDialog1.Closed -= new EventHandler(gtpuSaveFileDialog1_Closed);
           if (gtpuSaveFileDialog1.DialogResult == System.Windows.Forms.DialogResult.OK) 
           {
              de_filename.Text = gtpuSaveFileDialog1.FileName;
           }
        }

        /// <summary>
        /// A fresh manager replaces any earlier one, so at most one is held at a time, and Dispose
        /// releases the last one.
        /// </summary>
        private void menu_b_Click(object sender, System.EventArgs e)
        {
            try
            {                
                if (_deviceNetManager != null)
                    _deviceNetManager.Dispose();
                _deviceNetManager = new DeviceNetManager();

                // An empty reply makes value[0] throw, which ends in the generic error message
                // below.
                string value = _deviceNetManager.GetAvailableMemoryChannels();
                // A reply starting with 'E' means no backup is made, and the reply is shown.
                // Otherwise, character i (for i ≥ 1) is '1' when job channel i is in use.
                if (value[0] != 'E')
                {
                    // The document is built in memory and written to this local scratch file,
                    // which is later copied to the controller path.
                    String PathAndFileName = _controller.FileSystem.LocalDirectory + "/aa.xml";
                    XmlTextWriter myXmlTextWriter = new XmlTextWriter(PathAndFileName, null);
                    myXmlTextWriter.Formatting = Formatting.Indented;
                    myXmlTextWriter.Indentation = 3;
                    myXmlTextWriter.IndentChar = ' ';
                    XmlDocument xmlDoc = new XmlDocument();
                    XmlElement xmlElement_BackupPRCMemory = xmlDoc.CreateElement("BackupPRCMemory");
                    xmlDoc.AppendChild(xmlElement_BackupPRCMemory);
                    bg_backupprogress.Value = 0;
                    bg_backupprogress.Refresh();
                    // This first pass counts the channels in use so progress can be shown as a
                    // percentage. For example, three channels give 33, 66 and 100 through integer
                    // division; with none in use, the second loop never divides.
                    int nJobs = 0;
                    for (int i = 1; i < value.Length; i++)
                    {
                        if (value[i] == '1')
                        {
                            nJobs++;
                        }
                    }
                    int nJobsNumber = nJobs;
                    nJobs = 0;
                    for (int i = 1; i < value.Length; i++)
                    {
                        if (value[i] == '1')
                        {
                            Hashtable Memory = new Hashtable();
                            // The count and progress advance even when a channel read fails, so
                            // the bar still reaches 100; a failed channel simply gets no element.
                            if (_deviceNetManager.GetMemoryChannel((byte)i) == "true")
                            {
                                Memory = _deviceNetManager._hashMemoryChannel;
                                XmlElement xmlElement_MemoryChannel = xmlDoc.CreateElement("MemoryChannel");
                                // PrependChild puts each new channel first, so the file lists
                                // channels in descending job number and each channel's values in
                                // reverse of the Hashtable's unspecified enumeration order.
                                xmlElement_BackupPRCMemory.PrependChild(xmlElement_MemoryChannel);

                                XmlAttribute xmlAttr_JobNumber = xmlDoc.CreateAttribute("JobNumber");
                                xmlAttr_JobNumber.Value = i.ToString();
                                xmlElement_MemoryChannel.Attributes.Append(xmlAttr_JobNumber);

                                foreach (String key in Memory.Keys)
                                {
                                    // Each key becomes an element name, so a key that is not a
                                    // valid XML name throws and aborts the backup.
                                    XmlElement xmlChild_ = xmlDoc.CreateElement(key);
                                    xmlChild_.InnerText = Memory[key].ToString();
                                    xmlElement_MemoryChannel.PrependChild(xmlChild_);
                                }                                
                            }
                            nJobs++;
                            bg_backupprogress.Value = nJobs * 100 / nJobsNumber;
                            bg_backupprogress.Refresh();
                        }
                    }

                    // Only the root element is written, since the document holds no XML
                    // declaration; the writer indents with three spaces.
                    xmlDoc.WriteContentTo(myXmlTextWriter);
                    myXmlTextWriter.Flush();
                    myXmlTextWriter.Close();
                    {
                        // The target is whatever is in the filename box, whether typed or chosen
                        // through Browse.
                        _controller.FileSystem.PutFile(PathAndFileName, de_filename.Text);
                        // The local scratch file is deleted only after the copy succeeds. Any
                        // exception here skips the success message and shows an error instead.
                        File.Delete(PathAndFileName);

                        GTPUMessageBox.Show(this, null, ResourceManager.GetString("RPC_MSG_BR_B_BACKUPSUCCESS"),
                        ResourceManager.GetString("RPC_TXT_BR_B_BACKUPRESULTTITLE"), System.Windows.Forms.MessageBoxIcon.Information, System.Windows.Forms.MessageBoxButtons.OK);
                    }
                }
                else
                {
                    // The reply starts with 'E', so its text is shown as the message.
                    GTPUMessageBox.Show(this, null, value);
                }
            }
            catch
            {
                // Any exception from the manager, the XML writing or the file transfer lands here
                // with this fixed text, and no success message is shown.
                GTPUMessageBox.Show(this, null, "Exception : Occurs while backing up the jobs.");
            }
        }
    }
}
