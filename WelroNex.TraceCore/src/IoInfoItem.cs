using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

using WelroNex.Gui;
using WelroNex.Gfx.Preferences;

namespace WelroNex.TraceCore
{
	public class IoInfoItem : WelroNex.Gui.IoRowItem
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lValue;
		private System.Windows.Forms.Label lUnit;
		private WelroNex.Gui.IoProgressBar ioProgressBar1;
		
		float val		= 0;
		float valMax	= 1;
		float valueOld	= -1;

		float multi		= 1;
		string unit		= "";
		string desc		= "";
		string counterId= "";
		bool showDesc;
		string format   = "F2";

		PerformanceCounter pc;
		private System.Windows.Forms.ToolTip toolTip1;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
				if (pc != null)
					pc.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.components			= new System.ComponentModel.Container();
			this.lValue				= new System.Windows.Forms.Label();
			this.lUnit				= new System.Windows.Forms.Label();
			this.ioProgressBar1		= new WelroNex.Gui.IoProgressBar();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// lValue
			// 
			this.lValue.Anchor			= ( (System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Left|System.Windows.Forms.AnchorStyles.Right) );
			this.lValue.BackColor		= System.Drawing.Color.Transparent;
			this.lValue.CausesValidation= false;
			this.lValue.Location		= new System.Drawing.Point(275, 0);
			this.lValue.Name			= "lValue";
			this.lValue.Size			= new System.Drawing.Size(73, 20);
			this.lValue.TabIndex		= 0;
			this.lValue.Text			= "-";
			this.lValue.TextAlign		= System.Drawing.ContentAlignment.MiddleRight;
			this.lValue.MouseEnter		+= new EventHandler (lValue_MouseEnter);


			// 
			// lUnit
			// 
			this.lUnit.Anchor			= ( (System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Right) );
			this.lUnit.BackColor		= System.Drawing.Color.Transparent;
			this.lUnit.Location			= new System.Drawing.Point(354, 0);
			this.lUnit.Name				= "lUnit";
			this.lUnit.Size				= new System.Drawing.Size(77, 20);
			this.lUnit.TabIndex			= 1;
			this.lUnit.Text				= "-";
			this.lUnit.TextAlign		= System.Drawing.ContentAlignment.MiddleLeft;				
			this.lUnit.Click			+= new EventHandler (label2_Click);
			this.lUnit.MouseEnter		+= new EventHandler (lValue_MouseEnter);
			// 
			// ioProgressBar1
			// 
			this.ioProgressBar1.Anchor					= ( (System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Left|System.Windows.Forms.AnchorStyles.Right));
			this.ioProgressBar1.AnimateText				= false;
			this.ioProgressBar1.ColorBase				= Color.FromArgb(40,72,123,197);
			this.ioProgressBar1.ColorSelected			= Color.FromArgb(242,218,118);
			this.ioProgressBar1.ColorTrackBar			= null;
			this.ioProgressBar1.ColorTrackPicker		= Color.Empty;
			this.ioProgressBar1.Default					= false;
			this.ioProgressBar1.Dragable				= false;
			this.ioProgressBar1.DragData				= null;
			this.ioProgressBar1.DrawBorder				= true;
			this.ioProgressBar1.Dropable				= false;
			this.ioProgressBar1.Editable				= false;
			this.ioProgressBar1.GroupId					= "";
			this.ioProgressBar1.Image					= null;
			this.ioProgressBar1.InvokeParent			= true;
			this.ioProgressBar1.Label					= "";
			this.ioProgressBar1.LabelDisplay			= WelroNex.Gui.LABELDISPLAY.None;
			this.ioProgressBar1.LabelStrings			= null;
			this.ioProgressBar1.Location				= new System.Drawing.Point(178, 2);
			this.ioProgressBar1.Maximum					= 100;
			this.ioProgressBar1.Minimum					= 0;
			this.ioProgressBar1.Name					= "ioProgressBar1";
			this.ioProgressBar1.OverrideBaseColor		= false;
			this.ioProgressBar1.OverrideSelectedColor	= false;
			this.ioProgressBar1.OverrideTrackPickerColor= false;
			this.ioProgressBar1.RoundCorners			= true;
			this.ioProgressBar1.Selected				= false;
			this.ioProgressBar1.ShowLabel				= false;
			this.ioProgressBar1.ShowRuler				= false;
			this.ioProgressBar1.Size					= new System.Drawing.Size(98, 15);
			this.ioProgressBar1.Snap					= false;
			this.ioProgressBar1.TabIndex				= 2;
			this.ioProgressBar1.TrackBar				= false;
			this.ioProgressBar1.Value					= 10;
			// 
			// toolTip1
			// 
			this.toolTip1.AutomaticDelay  = 0;
			this.toolTip1.ToolTipIcon	  = System.Windows.Forms.ToolTipIcon.Info;
			
			// 
			// IoInfoItem
			// 
			this.AutoScaleDimensions	= new System.Drawing.SizeF(6, 13);
			this.AutoScaleMode			= System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.ioProgressBar1);
			this.Controls.Add(this.lUnit);
			this.Controls.Add(this.lValue);
			this.Name					= "IoInfoItem";
			this.Size					= new System.Drawing.Size(434, 20);
			this.ResumeLayout(false);

		}
		#endregion


		public float Value
		{
			set 
			{
				this.val = value;
				if ( val > valMax )
					valMax = val;

				ioProgressBar1.Maximum = valMax;
				ioProgressBar1.Value   = val;

				lValue.Text		= val.ToString(format);
			}
			get { return val; }
		}

		public string Unit
		{
			set 
			{
				unit		= value;
				lUnit.Text	= unit;
			}
			get { return unit; }
		}

		public string Desc
		{
			set
			{
				desc			= value;
			}
			get { return desc; }
		}

		public string Format
		{
			set
			{
				format			= value;
			}
			get { return format; }
		}

		public string CounterId
		{
			set
			{
				counterId		= value;
			}
			get { return counterId; }
		}

		public bool ShowDesc
		{
			set
			{
				showDesc			= value;
			}
			get { return showDesc; }
		}

		

		public IoInfoItem()
		{
			Dragable = false;
			Dropable = false;
		
			InitializeComponent();
		}

		public IoInfoItem(string group, string counterId, string label, string format, string unit, float multi)
		{
			InitializeComponent();
			
			GroupId	= group;
			CounterId	= counterId;
			
			Label	= label;
			Format	= format;
			Unit	= unit;
			this.multi	= multi;
		}

		public IoInfoItem(string group, string counterId, string label, float value, string format, string unit, string desc)
		{
			InitializeComponent();
			
			GroupId	= group;
			CounterId	= counterId;

			Label	= label;
			Format	= format;
			Value	= value;
			Unit	= unit;
			Desc  = desc;
		}
		
		public void Init()
		{
			MouseHover+=new EventHandler(IoInfoItem_MouseHover);
			MouseLeave+=new EventHandler(IoInfoItem_MouseLeave);

			try
			{
				if ( counterId == ("Network Interface") )
				{
					pc          = new PerformanceCounter( counterId , Label, IoTraceForm.adapter.name);
				}
				else if ( counterId == ("Processor")) 
				{
					PerformanceCounterCategory pcc = new PerformanceCounterCategory("Processor");
		    
					foreach (string key in pcc.GetInstanceNames())
					{
						#if DEBUG
						Console.WriteLine("pc key> {0}", key);
						#endif
					}

					pc			= new PerformanceCounter( counterId , Label, "_Total");
				}
				else if ( counterId == ("ProcessorPerformance")) 
				{
					// from http://msdn.microsoft.com/library/default.asp?url=/library/en-us/dncscol/html/csharp09202003.asp
		    
					PerformanceCounterCategory pcc  = new PerformanceCounterCategory("ProcessorPerformance");
		    
					string pcKey = "";
					foreach (string key in pcc.GetInstanceNames())
					{
						pcKey = key;
						#if DEBUG
						Console.WriteLine("pc key> {0}", key);
						#endif
					}

					pc			= new PerformanceCounter( counterId , Label, pcKey);
				}
				else
				{
					pc			= new PerformanceCounter( counterId , Label, true);
				}

				

				
				desc		= pc.CounterHelp.ToString();
				
				string txt	= desc;
				{
					{
						{
							string[] words	= txt.Split(new Char[] {'.'});
							desc			= "";
							for ( int i1=0;i1<words.Length-1;i1++)
							{
								if ( i1> 0)
								{
									words[i1]	= words[i1].Substring(1);
								}

								desc			= desc + words[i1]  +".\n";

							}
							desc = desc + (words[words.Length-1]);

							toolTip1.SetToolTip( this, desc);
							toolTip1.ToolTipTitle = Label;
							
							toolTip1.BackColor = Color.FromArgb(255, GaldeRioPreferences.colorControlBkg);
							toolTip1.ForeColor = Color.FromArgb(255, GaldeRioPreferences.colorControlFgr);
						}
					}
				}
			}
			catch
			{
				Label = "ERR > " + Label;
			}
		}

		private void IoInfoItem_MouseLeave(object sender, EventArgs e)
		{
		}

		private void IoInfoItem_MouseHover(object sender, EventArgs e)
		{
			if ( showDesc == true )
			{
				toolTip1.Active = true;
				toolTip1.Show(desc, this);
			}
			else
			{
				toolTip1.Active = false;
			}
		}

		
		public void Calculate( TimeSpan ts )
		{
			try
			{
				if (unit.Contains("/Sec") == true )
				{
					float valueNew;

					CounterSample cs = pc.NextSample();

					valueNew = cs.RawValue;

					if ( valueOld < 0 )
						valueOld    = valueNew;

					Value = ((float) valueNew - valueOld) * 1 * multi; 
					valueOld = valueNew;
				}
				else
				{
					Value =  pc.NextValue()  * multi; 
				}
			}
			catch
			{
				Value = -1;
			}
		}

		private void label2_Click(object sender, System.EventArgs e)
		{
			
		}

		private void lValue_MouseEnter(object sender, System.EventArgs e)
		{

		}		
	}
}
