/*
 * Draws a needle gauge as a WinForms control: a dial image, min and max labels, a title and a red
 * polygon needle turning about a pivot near the bottom centre. OnResize and the setters other than
 * Value call UpdateBasicValues, which derives the pivot, needle shape, degrees per unit and label
 * positions from the size. UpdateBasicValues then calls UpdateValue to clamp the value, rotate the
 * needle into _pointArr and invalidate. OnPaint only draws from those shared fields, through a
 * back buffer that OnResize rebuilds at each size change.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DRAVEVIO.Robotics.Tps.Windows.Forms;

namespace DRAVEVIO.Robotics.AW.PowerSources.RPC.Base
{
	/// <summary>
	/// Analog Meter panel Control.
	/// </summary>
	public class ArcCtrlAnalogMeter : System.Windows.Forms.Control
	{
		const int _Points = 4;
		const double _StartAngle = 45;
		const double _EndAngle = 135;
		
		private string _title = "Title";
		private double _maxLevel = 100.0;
		private double _minLevel = 0.0;	
		/// <summary>
		/// Upper clamp for Value: MaxLevel plus 10% of the span. The constructor's 1.1 factor gives
		/// 110 for the default 0..100, as the setters' formula would.
		/// </summary>
		private double _localMaxLevel;
		private double _value = 0.0;
		private System.Drawing.Font _levelFont = TpsFont.Font12b;
		private System.Drawing.Font _titleFont = TpsFont.Font14b;
		private Image	_image;
		private Bitmap	_backgroundImage;
		private Point	_centerPoint;
		
		private Pen					_redPen;
		private SolidBrush			_solidBrushWhite;
		private SolidBrush			_solidBrushRed;
		/// <summary>
		/// Needle outline relative to the pivot, pointing straight up; _pointArr holds these points
		/// rotated and moved onto the pivot.
		/// </summary>
		private Point[]				_pointArr;
		private Point[]				_pointArrObject;
		private double				_hyp;
		private int						_xCoordTitleText;
		private int						_yCoordTitleText;
		private int						_xCoordMinLevelTxt;
		private int						_yCoordMinLevelTxt;
		private int						_xCoordMaxLevelTxt;
		private int				        _yCoordMaxLevelTxt;		
		/// <summary>
		/// Degrees of sweep per unit: 90 divided by the span, or 0 for an empty span, which pins
		/// the needle at -45 degrees.
		/// </summary>
		private double						_increment;


		public ArcCtrlAnalogMeter() : base()
		{
			InitializeComponent();
			_localMaxLevel = _maxLevel * 1.1;
		}
		~ArcCtrlAnalogMeter() 
		{
				Dispose (false);
		}
		/// <summary>
		/// Only an explicit Dispose frees the brushes, pen and back buffer; any exception,
		/// base.Dispose included, is swallowed.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				if( disposing )
				{
					if (null != this._solidBrushRed )
					{
						this._solidBrushRed.Dispose();
						this._solidBrushRed =null;
					}
					if (null != this._solidBrushWhite )
					{
						this._solidBrushWhite.Dispose();
						this._solidBrushWhite =null;
					}
					if (null != this._redPen )
					{
						this._redPen.Dispose();
						this._redPen =null;
					}
					if (null != this._backgroundImage )
					{
						this._backgroundImage.Dispose();
						this._backgroundImage = null;
					}
				}
				base.Dispose( disposing );
			}
			catch
			{
			}
		}

		#region Properties
		[DefaultValue(null)]			   
		public Image Image 
		{
			get
			{
				return (Image)_image;
			}
			set
			{
				_image = value;
				UpdateBasicValues();
			}
		}
				
				
		protected override void OnResize(EventArgs e) 
		{
			base.OnResize(e);
			if (this._backgroundImage != null)
			{
				this._backgroundImage.Dispose();
				this._backgroundImage = null;
			}
			// A back buffer sized to the control. At zero width or height no buffer is made, because
			// the Bitmap constructor would throw, and OnPaint paints directly.
			if (this.Width > 0 && this.Height > 0)
				this._backgroundImage = new Bitmap(this.Width, this.Height);
			UpdateBasicValues();
		}

		[DefaultValue(0.0)]		
		public double Value 
		{
			get
			{
				return _value;
			}
			set
			{			
				// UpdateValue clamps _value itself, so Value can read back differently from what
				// was set.
				_value = value;
				UpdateValue();
			}
		} // Value

		[DefaultValue(0.0)]		
		public double MinLevel 
		{
			get
			{
				return _minLevel;
			}
			set
			{			
				_minLevel = value;
				_localMaxLevel = this._maxLevel + (this._maxLevel - this._minLevel)*0.1;
				UpdateBasicValues();
			}
		} // MinLevel

		[DefaultValue(100.0)]		
		public double MaxLevel 
		{
			get
			{
				return _maxLevel;
			}
			set
			{			
				_maxLevel = value;
				// The needle may overshoot the scale end by 10% of the span. For 0..50 this gives
				// 55, and for 50..100 it gives 105. MinLevel's setter recomputes it the same way.
				_localMaxLevel = this._maxLevel + (this._maxLevel - this._minLevel)*0.1;
				UpdateBasicValues();
			}
		} // MaxLevel
		

		[DefaultValue("Title")]		        	
		public string Title 
		{
			get
			{
				return _title;
			}
			set
			{			
				_title = value;
				UpdateBasicValues();
			}
		} // Title


		public System.Drawing.Font TitleFont
		{
			get
			{
				return this._titleFont;
			}
			set
			{			
				this._titleFont = value;
				UpdateBasicValues();
			}
		} // TitleFont


		public System.Drawing.Font LevelFont
		{
			get
			{
				return this._levelFont;
			}
			set
			{			
				this._levelFont = value;
				UpdateBasicValues();
			}
		} // LevelFont
		#endregion


		/// <summary>
		/// Brushes, pen and pointer points
		/// </summary>
		private void InitializeComponent() 
		{
			this._solidBrushWhite = new SolidBrush(Color.White);
			this._solidBrushRed=new SolidBrush(Color.Red);
			this._redPen =new Pen(Color.Red);
			this._pointArr =new Point[4];
			this._pointArrObject =new Point[4];
		} // InitializeComponent


		protected override void OnPaintBackground(PaintEventArgs e) 
		{
			//Leave it empty (method needed to stop default BackgroundColor painting) 
			// during transfer to memoryBitmap in OnPaint()
		} // OnPaintBackground


		protected override void OnPaint(PaintEventArgs e) 
		{
			if (this._backgroundImage != null)
			{
				using (Graphics g = Graphics.FromImage(this._backgroundImage))
				{
					g.Clear(this.BackColor);
					OnPaint(g);
					// Paint to the destination.
					e.Graphics.DrawImage(_backgroundImage, 0, 0);
				}
			}
			else
			{
				OnPaint(e.Graphics);
			}
		}

		void OnPaint(Graphics g) 
		{
			if(this._image != null)
			{
				g.DrawImage(_image,0,0);
			}
			else
			{
				g.Clear( this.BackColor );
			}

			//Check Size
			SizeF sizeMaxLevelTxt = g.MeasureString(this._maxLevel.ToString(),this._levelFont);
			// The max label mirrors the min label: on a 200-wide meter the min label starts at x
			// 18, so a 30 px wide max text starts at 200 - 18 - 30 = 152.
			this._xCoordMaxLevelTxt = this.Size.Width - this._xCoordMinLevelTxt - (int)sizeMaxLevelTxt.Width;
			this._yCoordMaxLevelTxt = this._yCoordMinLevelTxt;
			SizeF sizeTitleTxt = g.MeasureString(this._title ,this._titleFont);
			// Centred on the pivot and 11% of its height down, which is 18 px for a 200x200
			// control.
			this._xCoordTitleText = (int)(this._centerPoint.X - (sizeTitleTxt.Width/2));
			this._yCoordTitleText = (int)(this._centerPoint.Y*0.11f);
			g.DrawString(this._minLevel.ToString(),this._levelFont, this._solidBrushWhite, this._xCoordMinLevelTxt, this._yCoordMinLevelTxt );
			g.DrawString(this._maxLevel.ToString(),this._levelFont, this._solidBrushWhite, this._xCoordMaxLevelTxt, this._yCoordMaxLevelTxt );
			g.DrawString(this._title,this.TitleFont, this._solidBrushWhite, this._xCoordTitleText, this._yCoordTitleText );
			
			// Before the first non-zero size all four points are still at the origin.
			g.FillPolygon(this._solidBrushRed,this._pointArr);

		} // OnPaint

		
        /// <summary>
        /// Clamps along the direction of the range: to [MinLevel, local max] normally, to [local
        /// max, MinLevel] when MinLevel exceeds MaxLevel, and not at all when the two bounds are
        /// equal.
        /// </summary>
        private void UpdateValue()
		{
			//check argument level
			if (this._localMaxLevel > this._minLevel)
			{
				if (this._value<this._minLevel)
				{
					this._value = this._minLevel;
				}
				else if(this._value > this._localMaxLevel)
				{
					this._value = this._localMaxLevel;
				}
			}
			else if (this._minLevel > this._localMaxLevel)
			{
				if (this._value>this._minLevel)
				{
					this._value = this._minLevel;
				}
				else if(this._value < this._localMaxLevel)
				{
					this._value = this._localMaxLevel;
				}
			}
			double normalValue=this._value-this._minLevel;
			//calculate angle
			float angle=(float)((this._increment * normalValue) -90+_StartAngle);
			float angleDegree=(float)(angle*Math.PI/180.0);

			for(int i=0;i<4;i++)
			{
				double x=this._pointArrObject[i].X;
				double y=this._pointArrObject[i].Y;
				double sinA=Math.Sin(angleDegree);
				double cosA=Math.Cos(angleDegree);
				// Rotation about the origin, then a shift to the pivot; with screen y pointing
				// down, a positive angle turns the needle clockwise, toward the max label.
				this._pointArr[i].X=(int)((x*cosA-y*sinA)+this._centerPoint.X);
				this._pointArr[i].Y=(int)((x*sinA+y*cosA)+this._centerPoint.Y);
			}
			Invalidate();
		}//UpdateValue


		private void UpdateBasicValues()
		{
			//prevent error
			if (this.Size.Width ==0 || this.Size.Height==0)
			{
				return;
			}
			// For 200x200 the pivot is (100, 169) and _hyp is 104.78, so the tip points sit 104 px
			// up and 2 px apart, and the base points sit 14 px up and 8 px apart.
			this._centerPoint =new Point((int)(this.Size.Width*0.5),(int)(this.Size.Height*0.845));
			this._hyp =this._centerPoint.Y*0.62;
			this._pointArrObject[0] =new Point(-1,(int)(-1 * this._hyp));
			this._pointArrObject[1] =new Point(1,(int)(-1 * this._hyp));
			this._pointArrObject[2] =new Point(4,(int)(-14));
			this._pointArrObject[3] =new Point(-4,(int)(-14));
			
			double degrees=this._maxLevel-this._minLevel;
			this._increment =degrees != 0 ?90/(this._maxLevel-this._minLevel):0;
			this._xCoordMinLevelTxt = (int)(this._centerPoint.X*0.187);
			this._yCoordMinLevelTxt = (int)(this._centerPoint.Y*0.663);
			
			UpdateValue();
		} // UpdateBasicValues
	}
}
