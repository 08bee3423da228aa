/*
 * Shows a dialog that lists synergic entries from SynergeticDefinition, one row per key, with
 * wire, material and shield gas split out of each entry's text. The caller may set SelectedPN,
 * then calls ShowSynInfo to fill the list and preselect the matching row. After OK, the caller
 * reads _result and SelectedPN. The list and the number editor mirror each other: picking a row
 * copies its number into the editor, and the editor's paint handler selects the row that matches a
 * typed number.
 */
using System;
using DRAVEVIO.Robotics.AW.PowerSources.RPC.Base;
using DRAVEVIO.Robotics.Tps.Windows.Forms;
using DRAVEVIO.Robotics.Tps.Taf;

namespace DRAVEVIO.Robotics.AW.PowerSources.RPC.JobManager
{
	public class view_SynSelection : IntegratedPSRPCBaseDialog, ITpsViewSetup, ITpsViewActivation
	{
		private ListView lv_SynInfo;
		private TpsLabel tl_ProgramNumber;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private ColumnHeader columnHeader3;
		private ColumnHeader columnHeader4;
		private MenuItem menu_ok;
		private MenuItem menu_cancel;
		private NumEditor numEditor1;
		private SynergeticDefinition _SynDef;
		/// <summary>
		/// Preselected by ShowSynInfo unless the caller sets SelectedPN first; if no row matches,
		/// _selectedIndex keeps its prior value, 0 at first.
		/// </summary>
		private int _selectedPN = 103;
		private int _selectedIndex;
		public bool _result;

		/// <summary>
		/// classpublic method
		/// </summary>
		public view_SynSelection()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (!IsDisposed)
			{
				try
				{
				}
				finally
				{
					base.Dispose(disposing);
				}
			}
		}

		/// <summary>
		/// classprivate method
		/// </summary>
		private void InitializeComponent()
		{
			this.lv_SynInfo = new DRAVEVIO.Robotics.Tps.Windows.Forms.ListView();
			this.columnHeader1 = new DRAVEVIO.Robotics.Tps.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new DRAVEVIO.Robotics.Tps.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new DRAVEVIO.Robotics.Tps.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new DRAVEVIO.Robotics.Tps.Windows.Forms.ColumnHeader();
			this.tl_ProgramNumber = new DRAVEVIO.Robotics.Tps.Windows.Forms.TpsLabel();
			this.menu_ok = new DRAVEVIO.Robotics.Tps.Windows.Forms.MenuItem();
			this.numEditor1 = new DRAVEVIO.Robotics.Tps.Windows.Forms.NumEditor();
			this.menu_cancel = new DRAVEVIO.Robotics.Tps.Windows.Forms.MenuItem();
			this.SuspendLayout();
			// 
			// lv_SynInfo
			// 
			this.lv_SynInfo.Columns.Add(this.columnHeader1);
			this.lv_SynInfo.Columns.Add(this.columnHeader2);
			this.lv_SynInfo.Columns.Add(this.columnHeader3);
			this.lv_SynInfo.Columns.Add(this.columnHeader4);
			this.lv_SynInfo.Font = DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this.lv_SynInfo.ItemHeigth = 24;
			this.lv_SynInfo.ForeColor = System.Drawing.Color.Black;
			this.lv_SynInfo.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Clickable;
			this.lv_SynInfo.Location = new System.Drawing.Point(0, 57);
			this.lv_SynInfo.ShowSelection = true;
			this.lv_SynInfo.Size = new System.Drawing.Size(640, 294);
			this.lv_SynInfo.Sorting = DRAVEVIO.Robotics.Tps.Windows.Forms.SortOrder.None;
			this.lv_SynInfo.TabIndex = 2;
			this.lv_SynInfo.View = System.Windows.Forms.View.Details;
			this.lv_SynInfo.Sorting = DRAVEVIO.Robotics.Tps.Windows.Forms.SortOrder.None;
			this.lv_SynInfo.SelectedIndexChanged += new System.EventHandler(this.lv_SynInfo_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.HeaderSorter = null;
			this.columnHeader1.Text = ResourceManager.GetString("RPC_TXT_JM_SS_LV_PROGRAMNUMBER");
			this.columnHeader1.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.columnHeader1.Width = 140;
			// 
			// columnHeader2
			// 
			this.columnHeader2.HeaderSorter = null;
			this.columnHeader2.Text = ResourceManager.GetString("RPC_TXT_JM_SS_LV_WIRE");
			this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.columnHeader2.Width = 140;
			// 
			// columnHeader3
			// 
			this.columnHeader3.HeaderSorter = null;
			this.columnHeader3.Text = ResourceManager.GetString("RPC_TXT_JM_SS_LV_MATERIAL");
			this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.columnHeader3.Width = 150;
			// 
			// columnHeader4
			// 
			this.columnHeader4.HeaderSorter = null;
			this.columnHeader4.Text = ResourceManager.GetString("RPC_TXT_JM_SS_LV_SHIELDGAS");
			this.columnHeader4.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.columnHeader4.Width = 185;
			// 
			// tl_ProgramNumber
			// 
			this.tl_ProgramNumber.Font = DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this.tl_ProgramNumber.Location = new System.Drawing.Point(385, 32);
			this.tl_ProgramNumber.Size = new System.Drawing.Size(178, 19);
			this.tl_ProgramNumber.TabIndex = 3;
			this.tl_ProgramNumber.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			this.tl_ProgramNumber.Title = ResourceManager.GetString("RPC_TXT_JM_SS_LABEL");
			// 
			// menu_ok
			// 
			this.menu_ok.Checked = false;
			this.menu_ok.DockToRight = true;
			this.menu_ok.Enabled = true;
			this.menu_ok.Image = null;
			this.menu_ok.ImageSelected = null;
			this.menu_ok.Index = 0;
			this.menu_ok.Pressed = false;
			this.menu_ok.Text = ResourceManager.GetString("RPC_TXT_JM_SS_MI_OK");
			this.menu_ok.Width = 128;
			this.menu_ok.Click += new System.EventHandler(this.menu_ok_Click);
			// 
			// numEditor1
			// 
			this.numEditor1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.numEditor1.CaretVisible = false;
			this.numEditor1.Font = DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this.numEditor1.Location = new System.Drawing.Point(553, 28);
			this.numEditor1.Maximum = new System.Decimal(new int[] {
																	   -1,
																	   -1,
																	   -1,
																	   0});
			this.numEditor1.Minimum = new System.Decimal(new int[] {
																	   -1,
																	   -1,
																	   -1,
																	   -2147483648});
			this.numEditor1.Multiline = true;
			this.numEditor1.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.numEditor1.SelectionLength = 0;
			this.numEditor1.SelectionStart = 0;
			this.numEditor1.SelectionVisible = false;
			this.numEditor1.Size = new System.Drawing.Size(81, 27);
			this.numEditor1.TabIndex = 5;
			this.numEditor1.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.numEditor1.Paint += new System.Windows.Forms.PaintEventHandler(this.numEditor1_Paint);
			// 
			// menu_cancel
			// 
			this.menu_cancel.Checked = false;
			this.menu_cancel.DockToRight = false;
			this.menu_cancel.Enabled = true;
			this.menu_cancel.Image = null;
			this.menu_cancel.ImageSelected = null;
			this.menu_cancel.Index = 1;
			this.menu_cancel.Pressed = false;
			this.menu_cancel.Text = ResourceManager.GetString("RPC_TXT_JM_SS_MI_CANCEL");
			this.menu_cancel.Width = 128;
			this.menu_cancel.Click += new System.EventHandler(this.menu_cancel_Click);
			// 
			// view_SynSelection
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.numEditor1);
			this.Controls.Add(this.tl_ProgramNumber);
			this.Controls.Add(this.lv_SynInfo);
			this.MainMenu.MenuItems.Add(this.menu_ok);
			this.MainMenu.MenuItems.Add(this.menu_cancel);
			this.Size = new System.Drawing.Size(640, 390);
			this.Text = ResourceManager.GetString("RPC_TXT_JM_SS_TITLE");
			this.Controls.SetChildIndex(this.lv_SynInfo, 0);
			this.Controls.SetChildIndex(this.tl_ProgramNumber, 0);
			this.Controls.SetChildIndex(this.numEditor1, 0);
			this.ResumeLayout(false);
		}

		private void menu_ok_Click(object sender, System.EventArgs e)
		{
			_result = true;
			// Column 0 holds the dictionary key, so the stored number is that key parsed as Int16.
			_selectedPN = Convert.ToInt16(lv_SynInfo.SelectedItem.SubItems[0].Text);
			CloseMe();
		}

		private void lv_SynInfo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Exceptions, such as an empty selection or non-numeric text, are swallowed and
				// leave the editor unchanged.
				numEditor1.Value = Convert.ToDecimal(lv_SynInfo.SelectedItem.SubItems[0].Text);
			}
			catch
			{
			}
		}

		private void menu_cancel_Click(object sender, System.EventArgs e)
		{
			CloseMe();
		}

		#region Public Methods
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

		public bool ShowSynInfo()
		{
			string synstring, wire, material, shieldgas;
			int i;
			ListViewItem item;
			ListViewSubItem subitem1, subitem2, subitem3;
			try
			{
				_SynDef = new SynergeticDefinition();
				lv_SynInfo.Items.Clear();
				// Each value is expected as "wire|material|shieldgas"; for example "A|B|C" gives
				// wire A, material B, shield gas C.
				foreach (string s in _SynDef._hashSynDef.Keys)
				{
					synstring = _SynDef._hashSynDef[s].ToString();
					wire = "";
					material = "";
					shieldgas = "";
					i = 0;
					// With fewer than two '|' the index runs past the end, and the catch returns
					// false.
					while (synstring[i] != '|')
					{
						wire += synstring[i];
						i++;
					}
					i++;
					while (synstring[i] != '|')
					{
						material += synstring[i];
						i++;
					}
					i++;
					// Everything after the second '|' goes to shield gas, including any further
					// '|'.
					while(i < synstring.Length)
					{
						shieldgas += synstring[i];
						i++;
					}
					item = new ListViewItem();
					item.Text = s;
					subitem1 = new ListViewSubItem();
					subitem2 = new ListViewSubItem();
					subitem3 = new ListViewSubItem();
					subitem1.Text = wire;
					item.SubItems.Add(subitem1);
					subitem2.Text = material;
					item.SubItems.Add(subitem2);
					subitem3.Text = shieldgas;
					item.SubItems.Add(subitem3);
					lv_SynInfo.Items.Add(item);
				}
				lv_SynInfo.Sorting = SortOrder.None;
				lv_SynInfo.Refresh();
				for(int j = 0; j < lv_SynInfo.Items.Count; j++)
				{
					// Exact text match, so a key written "0103" would not match 103.
					if(_selectedPN.ToString() == lv_SynInfo.Items[j].SubItems[0].Text)
					{
						_selectedIndex = j;
						break;
					}
				}
				lv_SynInfo.SelectedIndex = _selectedIndex;
				return true;
			}
			catch
			{
				return false;
			}
		}

		#endregion

		public int SelectedPN
		{
			get
			{
				return _selectedPN;
			}
			set
			{
				_selectedPN = value;
			}
		}

		/// <summary>
		/// Runs on every repaint of the editor, so this is where a typed number is matched against
		/// the list; a number with no row shows an error and reverts the editor to the selected
		/// row's number.
		/// </summary>
		private void numEditor1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			try
			{
				bool found = false;
				for(int i = 0; i < lv_SynInfo.Items.Count; i++)
				{
					// Compares the decimal's string form with the key text, so both must be
					// written the same way.
					if(numEditor1.Value.ToString() == lv_SynInfo.Items[i].SubItems[0].Text)
					{
						_selectedIndex = i;
						found = true;
						break;
					}
				}
				if(found)
				{
					lv_SynInfo.SelectedIndex = _selectedIndex;
				}
				else
				{
					GTPUMessageBox.Show(this, null, "Error: cannot find Program Number");
					// Restores the number of the row that is still selected.
					numEditor1.Value = Convert.ToDecimal(lv_SynInfo.SelectedItem.SubItems[0].Text);
				}
			}
			catch
			{
			}
		}
	}
}
