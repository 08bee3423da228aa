/*
 * Shows welding voltage and current for one robot on two ArcCtrlAnalogMeter gauges, each inside a
 * group box with a numeric label underneath. The constructor builds the layout, creates the
 * Controller and meters, seeds the meters from nVoltage and nCurrent, then subscribes to the
 * robot's two analog I/O signals. Signal Changed handlers hand off through Invoke to the dialog's
 * thread, where the meter, nVoltage or nCurrent, and the label are updated. Dispose detaches the
 * handlers before disposing the Controller.
 */
using System;
using System.Windows.Forms;
using DRAVEVIO.Robotics.Tps.Windows.Forms;
using DRAVEVIO.Robotics.Controllers;
using DRAVEVIO.Robotics.AW.PowerSources.RPC.Base;
using DRAVEVIO.Robotics.Controllers.IOSystemDomain;

namespace DRAVEVIO.Robotics.AW.PowerSources.RPC.Monitor
{
	public class view_Monitor : IntegratedPSRPCBaseDialog
	{
		private DRAVEVIO.Robotics.Tps.Windows.Forms.GroupBox m_VoltageAnalogMeter;
		private TpsLabel m_Voltage;
		private DRAVEVIO.Robotics.Tps.Windows.Forms.GroupBox m_CurrentAnalogMeter;
		private TpsLabel m_Current;

		private ArcCtrlAnalogMeter _voltageAnalogMeter;
		private ArcCtrlAnalogMeter _currentAnalogMeter;

		private Controller		 _Controller;
		private bool _SignalConnected;
		private AnalogSignal sCurrent;
		private AnalogSignal sVoltage;
		private DRAVEVIO.Robotics.Tps.Windows.Forms.MenuItem Close;
		private DRAVEVIO.Robotics.Tps.Windows.Forms.PictureBox pictureBox1;
		private TpsLabel _tlRobIndex;
   
		public view_Monitor() : base()
		{
			InitializeComponent(); // Required by designer
			InitializeCustomComponent(); //Control event handlers
			this._tlRobIndex.Text = this.ResourceManager.GetString("RPC_TXT_TITLE_ARCSYS")+"_" +RobIndex.ToString();
			// The setter clamps, so a stored reading outside a meter's range shows at its edge.
			this._voltageAnalogMeter.Value = nVoltage;
			this._currentAnalogMeter.Value = nCurrent;
			this.Refresh();
			this.pictureBox1.BringToFront();
			this.ConnectSignalStatus();
		}

		protected override void Dispose(bool disposing)
		{
			// A repeated Dispose returns at once; base.Dispose runs in the finally block even if
			// cleanup throws.
			if (IsDisposed) return;
			try
			{
				if(disposing)
				{
					if (_Controller != null)
					{
						DisconnectSignal();
						_Controller.Dispose();
						_Controller = null;
					}	

					// clean up everything
					Controls.Clear();
					if (m_CurrentAnalogMeter != null)
					{
						m_CurrentAnalogMeter.Dispose();
						m_CurrentAnalogMeter = null;
					}
					if (m_VoltageAnalogMeter != null)
					{
						m_VoltageAnalogMeter.Dispose();
						m_VoltageAnalogMeter = null;
					}
					if (_voltageAnalogMeter != null)
					{
						_voltageAnalogMeter.Dispose();
						_voltageAnalogMeter = null;
					}
					if (_currentAnalogMeter != null)
					{
						_currentAnalogMeter.Dispose();
						_currentAnalogMeter = null;
					}
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_VoltageAnalogMeter = new DRAVEVIO.Robotics.Tps.Windows.Forms.GroupBox();
			this.m_Voltage = new TpsLabel();
			this.m_CurrentAnalogMeter = new DRAVEVIO.Robotics.Tps.Windows.Forms.GroupBox();
			this.m_Current = new TpsLabel();			
			this.Close = new DRAVEVIO.Robotics.Tps.Windows.Forms.MenuItem();
			this._tlRobIndex = new TpsLabel();
			this.pictureBox1 = new DRAVEVIO.Robotics.Tps.Windows.Forms.PictureBox();
			this.m_VoltageAnalogMeter.SuspendLayout();
			this.m_CurrentAnalogMeter.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_VoltageAnalogMeter
			// 
			this.m_VoltageAnalogMeter.Controls.Add(this.m_Voltage);
			this.m_VoltageAnalogMeter.HorizontalAlign = DRAVEVIO.Robotics.Tps.Windows.Forms.HorAlign.Center;
			this.m_VoltageAnalogMeter.LineStyle = DRAVEVIO.Robotics.Tps.Windows.Forms.LineStyle.Grey;
			this.m_VoltageAnalogMeter.Location = new System.Drawing.Point(73, 60);
			this.m_VoltageAnalogMeter.Name = "m_VoltageAnalogMeter";
			this.m_VoltageAnalogMeter.Size = new System.Drawing.Size(210, 235);
			this.m_VoltageAnalogMeter.Title = "";
			this.m_VoltageAnalogMeter.VerticalAlign = DRAVEVIO.Robotics.Tps.Windows.Forms.VerAlign.Top;
			// 
			// m_Voltage
			// 
			this.m_Voltage.BackColor = System.Drawing.Color.Gainsboro;
			this.m_Voltage.Font = DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this.m_Voltage.Location = new System.Drawing.Point(55, 208);
			this.m_Voltage.Size = new System.Drawing.Size(100, 23);
			this.m_Voltage.TabIndex = 0;
			this.m_Voltage.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
			this.m_Voltage.Title = "0 V";
			// 
			// m_CurrentAnalogMeter
			// 
			this.m_CurrentAnalogMeter.Controls.Add(this.m_Current);
			this.m_CurrentAnalogMeter.HorizontalAlign = DRAVEVIO.Robotics.Tps.Windows.Forms.HorAlign.Center;
			this.m_CurrentAnalogMeter.LineStyle = DRAVEVIO.Robotics.Tps.Windows.Forms.LineStyle.Grey;
			this.m_CurrentAnalogMeter.Location = new System.Drawing.Point(362, 60);
			this.m_CurrentAnalogMeter.Name = "m_CurrentAnalogMeter";
			this.m_CurrentAnalogMeter.Size = new System.Drawing.Size(210, 235);
			this.m_CurrentAnalogMeter.Title = "";
			this.m_CurrentAnalogMeter.VerticalAlign = DRAVEVIO.Robotics.Tps.Windows.Forms.VerAlign.Top;
			// 
			// m_Current
			// 
			this.m_Current.BackColor = System.Drawing.Color.Gainsboro;
			this.m_Current.Font = DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this.m_Current.Location = new System.Drawing.Point(55, 208);
			this.m_Current.Size = new System.Drawing.Size(100, 23);
			this.m_Current.TabIndex = 0;
			this.m_Current.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
			this.m_Current.Title = "0 A";
			// 
			// Close
			// 
			this.Close.Checked = false;
			this.Close.DockToRight = true;
			this.Close.Enabled = true;
			this.Close.Image = null;
			this.Close.ImageSelected = null;
			this.Close.Index = 0;
			this.Close.Pressed = false;
			this.Close.Text = this.ResourceManager.GetString("RPC_TXT_M_MI_CLOSE");
			this.Close.Toggle = false;
			this.Close.Width = 128;
			this.Close.Click+=new EventHandler(Close_Click);
			// 
			// pictureBox1
			//
			this.pictureBox1.Image = ((System.Drawing.Image)(this.ResourceManager.GetObject("RPC_IMAGE_ROB")));
            this.pictureBox1.Location = new System.Drawing.Point(602, 0);
            this.pictureBox1.Size = new System.Drawing.Size(24, 24);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Normal;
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
			// view_Monitor
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.m_CurrentAnalogMeter);
			this.Controls.Add(this.m_VoltageAnalogMeter);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this._tlRobIndex);
			this.MainMenu.MenuItems.Add(this.Close);
			this.Size = new System.Drawing.Size(640, 390);
			this.Text = this.ResourceManager.GetString("RPC_TXT_M_TITLE");
            this.Controls.SetChildIndex(this.m_VoltageAnalogMeter, 0);
            this.Controls.SetChildIndex(this.m_CurrentAnalogMeter, 0);
			this.Controls.SetChildIndex(this.pictureBox1, 0);
			this.Controls.SetChildIndex(this._tlRobIndex, 0);
			this.m_VoltageAnalogMeter.ResumeLayout(false);
			this.m_CurrentAnalogMeter.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		private void menuItem2_Click(object sender, EventArgs e)
		{
			CloseMe();
		}

		private void InitializeCustomComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(view_Monitor));
			if (_Controller == null)
			{
				_Controller = new Controller();
			}
			
			// Both meters draw this one Image; the meter's Dispose leaves _image alone, so
			// disposing one meter does not dispose the other's dial.
			System.Drawing.Image peter = (System.Drawing.Image)(resources.GetObject("AnalogMeter200"));
			
			//voltage analog meter
			this._voltageAnalogMeter = new ArcCtrlAnalogMeter();
			this.m_VoltageAnalogMeter.Controls.Add(this._voltageAnalogMeter);

			// 
			// _voltageAnalogMeter
			// 
            this._voltageAnalogMeter.Image = peter;
			// Bounds raises OnResize, which makes the back buffer and needle geometry; the Image
			// setter before it ran while the size was zero, so its UpdateBasicValues returned
			// early.
			this._voltageAnalogMeter.Bounds = new System.Drawing.Rectangle(5, 5, 200, 200);
			this._voltageAnalogMeter.Title = ResourceManager.GetString("RPC_TXT_M_VOLTAGE");
			this._voltageAnalogMeter.TitleFont = DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this._voltageAnalogMeter.Name = "AnalogVoltage";
			this._voltageAnalogMeter.Visible = true;
			// With MinLevel 0, the needle may run 10% past the scale, up to 55 V.
			this._voltageAnalogMeter.MaxLevel = 50;
			this._voltageAnalogMeter.MinLevel = 0;
			this._voltageAnalogMeter.Value = 0;
			this._voltageAnalogMeter.Enabled = true;

			//current analog meter
			this._currentAnalogMeter = new ArcCtrlAnalogMeter();
			this.m_CurrentAnalogMeter.Controls.Add(this._currentAnalogMeter);

			this._currentAnalogMeter.Bounds = new System.Drawing.Rectangle(5, 5, 200, 200);
			this._currentAnalogMeter.Image = peter;
			this._currentAnalogMeter.Title = ResourceManager.GetString("RPC_TXT_M_CURRENT");
			this._currentAnalogMeter.TitleFont = DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this._currentAnalogMeter.Name = "AnalogCurrent";
			this._currentAnalogMeter.Visible = true;
			// Span 500 gives 0.18 degrees per unit and a clamp at 550; a value of 250 puts the
			// needle straight up.
			this._currentAnalogMeter.MaxLevel = 500;
			this._currentAnalogMeter.MinLevel = 0;
			this._currentAnalogMeter.Value = 0;
			this._currentAnalogMeter.Enabled = true;
		}

		private void ConnectSignalStatus()
		{
			// Detaching first keeps a repeat call from leaving duplicate handlers.
			if (this._SignalConnected)
			{
				//the this._Controller pointer should remain the same during the dialog lifetime
				//that is a kind of constraint, so no need to worry about "this._Controller = new Controller();"
				DisconnectSignal();
			}
			try
			{
				// With RobIndex 1 this asks for aiRpc1WeldingCurrent. A failed lookup or a signal
				// that is not an AnalogSignal ends in an exception, shown by the catch; a failure
				// here leaves _SignalConnected false.
				sCurrent = (AnalogSignal)_Controller.IOSystem.GetSignal("aiRpc"+RobIndex.ToString()+"WeldingCurrent");
				sCurrent.Changed +=new SignalChangedEventHandler(sCurrent_Changed);
				// Set once the current handler is attached, so that DisconnectSignal detaches it
				// even if the voltage lookup fails.
				_SignalConnected = true;
				sVoltage = (AnalogSignal)_Controller.IOSystem.GetSignal("aiRpc"+RobIndex.ToString()+"WeldingVoltage");
				sVoltage.Changed +=new SignalChangedEventHandler(sVoltage_Changed);
			}
			catch
			{
				GTPUMessageBox.Show(this, null,"ConnectSignalStatus error");
			}
		}
		

		
		private void sVoltage_Changed(object sender, DRAVEVIO.Robotics.Controllers.IOSystemDomain.SignalChangedEventArgs e)
		{
			// Invoke runs the update on the thread that owns the dialog and waits for it to
			// finish.
			this.Invoke(new EventHandler(sVoltageValueChanged), new object[] {sender, e});
		}
		private void sVoltageValueChanged(object sender, EventArgs e)
		{
			try
			{
				// Value goes through ToString and back, parsed with the current culture. The meter
				// clamps, so nVoltage keeps the clamped reading while the label shows the raw one:
				// a 60 V signal puts 55 on the needle and in nVoltage but 60 V in the label. A
				// value outside the Int16 range makes Convert.ToInt16 throw, which the catch
				// reports.
				_voltageAnalogMeter.Value = System.Convert.ToDouble(sVoltage.Value.ToString());
				nVoltage = _voltageAnalogMeter.Value;
				this._voltageAnalogMeter.Refresh();
				m_Voltage.Title = System.Convert.ToInt16(sVoltage.Value).ToString()+" V";
				this.m_Voltage.Refresh();
				this.Refresh();
			}
			catch
			{
				GTPUMessageBox.Show(this, null, "sVoltageValueChanged error");
    		}
		}
				
        private void sCurrent_Changed(object sender, DRAVEVIO.Robotics.Controllers.IOSystemDomain.SignalChangedEventArgs e)
		{
			this.Invoke(new EventHandler(sCurrentValueChanged), new object[] {sender, e});
		}
		private void sCurrentValueChanged(object sender, EventArgs e)
		{
			try
			{
				// Same path as voltage; with the 0..500 range a 600 A signal shows 550 on the
				// needle and 600 A in the label.
				_currentAnalogMeter.Value = System.Convert.ToDouble(sCurrent.Value.ToString());
				nCurrent = _currentAnalogMeter.Value;
				this._currentAnalogMeter.Refresh();
				m_Current.Title = System.Convert.ToInt16(sCurrent.Value).ToString()+" A";	
				this.m_Current.Refresh();
				this.Refresh();
			}
			catch
			{
				GTPUMessageBox.Show(this, null,"sCurrentValueChanged error");
    		}
		}

		private void DisconnectSignal()
		{
			try
			{
				
                if (this._SignalConnected)
				{
					// Removal matches by target and method, so these fresh delegates detach the
					// ones ConnectSignalStatus added.
					sCurrent.Changed -= new SignalChangedEventHandler(sCurrent_Changed);
					sVoltage.Changed -= new SignalChangedEventHandler(sVoltage_Changed);			
				}
			}
			catch
			{
				// Do nothing. Signal might be already null;
			}
			// Cleared even after an exception, so later calls skip the detach.
			this._SignalConnected = false;
		}
		
		/// <summary>
		/// Click event handler for Close MenuItem
		/// </summary>
		protected void Close_Click(object sender, System.EventArgs e)
		{
			CloseMe();
			this.Close.Click-=new EventHandler(Close_Click);
		}
	}
}
