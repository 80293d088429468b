/*
 * Shows a borderless, topmost splash window that draws a status bar onto its image and fades in
 * and out by changing a layered window's opacity. init sizes the form to the image, shows it,
 * stores the handle and wires a 30 ms timer. start raises the target opacity to 255 and enables
 * the timer; stop lowers the target to 0. Each tick steps opacity toward the target through O,
 * which repaints via SetBitmap; at 0 the timer stops and OnStop fires. Status, Image and O all
 * repaint only while the shared rndFinished flag allows it.
 */
using System.Windows.Forms;
using WelroNex.Gfx.Preferences;

namespace WelroNex.Gui
{
	public class IoSplash : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// No SynchronizingObject is set, so Elapsed and the repaints it triggers run on a
		/// thread-pool thread.
		/// </summary>
		private System.Timers.Timer timer = new System.Timers.Timer();
		private System.Windows.Forms.Timer timer1;

		private System.Drawing.Image image;
		/// <summary>
		/// Current opacity, 0 to 255, used as the window's constant alpha.
		/// </summary>
		private byte o=1;
		/// <summary>
		/// Zero until init stores the real handle; SetBitmap passes it to UpdateLayeredWindow.
		/// </summary>
		private System.IntPtr handle = System.IntPtr.Zero;

		/// <summary>
		/// Target the timer steps o toward: 255 after start, 0 after stop.
		/// </summary>
		private int oTo= 255;

		private string status = "Loading...";
		/// <summary>
		/// Scaled by percent/100, so 0 to 100 spans the bar's inner width.
		/// </summary>
		private float percent = 0;

		public IoSplash() : base()
		{
			
		}

		/// <summary>
		/// When initialize is false the caller must call init later, with image already set.
		/// </summary>
		public IoSplash( System.Drawing.Image image, bool initialize) : base()
		{
			
			this.image = image;
			if(initialize)
				this.init();
		}
		
		public IoSplash( System.Drawing.Image image) : base()
		{
			
			this.image = image;
			this.init();
		}

		/// <summary>
		/// If a repaint is in progress the new values are only stored and appear on the next
		/// repaint.
		/// </summary>
		public void Status(string status, float percent)
		{
			this.status = status;
			this.percent = percent;

			if(rndFinished)
			{
				rndFinished = false;
				SetBitmap((System.Drawing.Bitmap)this.Image, this.O);
			}
		}


		#region INITIALIZE
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
				timer.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// IoSplash
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(500, 300);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "IoSplash";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "IoSplash";
			this.TopMost = true;
			this.ResumeLayout(false);

		}
		#endregion

		#endregion


		#region PUBLIC INTERFACE
		public System.Drawing.Image Image
		{
			get
			{
				return image;
			}
			set
			{
				this.image = value;
				if (rndFinished)
				{
					rndFinished = false;
					// The value is cast to Bitmap, so an Image of another type throws here.
					SetBitmap((System.Drawing.Bitmap)value, this.O);
				}
				else
				{
					System.Console.WriteLine("SKIP SPLACH SET IMAGE !!! ");

				}
			}

		}
		
		
		public byte O
		{
			get { return o; }

			set
			{ 
				o = value;
				// Without an image the opacity is only stored.
				if(this.Image!=null)
				{
				
					if(rndFinished)
					{
						rndFinished = false;
						SetBitmap((System.Drawing.Bitmap)this.Image, value);
					}
					else
					{
						System.Console.WriteLine("SKIP SPLACH SET!!! "+value);
					}
				}
			}
		}

		private event System.EventHandler d;
		/// <summary>
		/// Synchronized accessors lock on this instance; the event is raised from the timer thread
		/// with null sender and args.
		/// </summary>
		public event System.EventHandler OnStop
		{
			[System.Runtime.CompilerServices.MethodImpl(
			System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add 
			{
				d += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(
			System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove 
			{
				d -= value;
			}
		}

		#endregion



		/// <summary>
		/// Adds 4 while below the target, subtracts 10 while above, then clamps to 0..255. Fading
		/// out from 255 goes 245, 235, ..., 5, then -5 clamps to 0: 26 ticks, about 0.8 s. Reaching
		/// 0 disables the timer and raises OnStop.
		/// </summary>
		private void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{

			
			int i = o;

			if(i<oTo)
				i+=4;

			if(i>oTo)
				i-=10;
				

			if(i<0)
				i=0;

			if(i>255)
				i=255;

			if(i!=o)
			{
				this.update((byte)i);
			}


			if(i==0)
			{
				this.timer.Enabled = false;
				if(this.d!=null)
					this.d(null,null);
			}
		}

		/// <summary>
		/// Reads image sizes, so image must be non-null; showing the form creates the handle
		/// SetBitmap needs.
		/// </summary>
		public void init()
		{
			
			this.Width = image.Width;
			this.Height = image.Height;

			TopMost = true;
			this.FormBorderStyle = FormBorderStyle.None;
			
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			
			
			this.Show();

			this.handle = this.Handle;


			timer.Interval = 30;
			timer.AutoReset = true;
			timer.Enabled = false;
			timer.Elapsed += new System.Timers.ElapsedEventHandler(this.timer_Elapsed);
		}


		
		public void start()
		{
			this.oTo = 255;
			this.timer.Enabled =true;
		}

		/// <summary>
		/// The window keeps fading on the timer until opacity hits 0.
		/// </summary>
		public void stop()
		{
			this.oTo = 0;
		}
		

		#region Override
		protected override System.Windows.Forms.CreateParams CreateParams
		{
			get
			{
				System.Windows.Forms.CreateParams createParams = base.CreateParams;
				createParams.ExStyle |= 0x00080000; // This form has to have the WS_EX_LAYERED extended style
				return createParams;
			}
		}

		#endregion


		#region Utility functions


		public void update(byte op)
		{
			
			O = op;
		}

		/// <summary>
		/// Shared by every splash instance. While one SetBitmap call is running, redraws requested
		/// through Status, Image or O are skipped rather than queued. A missing image or one
		/// without an alpha channel ends the call as well, so later redraws still run.
		/// </summary>
		static bool rndFinished = true;
		
		/// <summary>
		/// Draws onto the bitmap itself, so the bar stays in the Image, then pushes it to the
		/// layered window with opacity applied over its per-pixel alpha.
		/// </summary>
		public void SetBitmap(System.Drawing.Bitmap bitmap, byte opacity)
		{
			if(bitmap!=null)
			{
				using ( System.Drawing.Graphics gr = System.Drawing.Graphics.FromImage(bitmap))
				{
					System.Drawing.Brush b = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(200,System.Drawing.Color.White));
					System.Drawing.Brush b2 = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(200,System.Drawing.Color.LightGray));
					System.Drawing.Brush b3 = new System.Drawing.SolidBrush( System.Drawing.Color.Black);

					System.Drawing.SizeF size = gr.MeasureString(status, GaldeRioPreferences.fontDefault);

					// Bottom 20 pixels: gray strip, white fill inset one pixel, centered text. At
					// 500 pixels wide and 40 percent the fill is 498*40/100 = 199.2 pixels.
					gr.FillRectangle(b2, 0, image.Height-20, image.Width, 20);
					gr.FillRectangle(b, 1, image.Height-19, (image.Width-2)*percent/100, 18);
					gr.DrawString(status, GaldeRioPreferences.fontDefault, b3, (image.Width/2 - size.Width/2), image.Height-18);

					b.Dispose();
					b2.Dispose();
					b3.Dispose();
					gr.Dispose();
				}

				// The drawing has already changed the bitmap when this throws; the flag is reset
				// first so later repaints still run.
				if (bitmap.PixelFormat != System.Drawing.Imaging.PixelFormat.Format32bppArgb)
				{
					rndFinished=true;
					throw new System.ApplicationException("The bitmap must be 32ppp with alpha-channel.");
				}

				// The ideia of this is very simple,
				// 1. Convert the bitmap into the HBITMAP needed for UpdateLayeredWindow
				// 2. Call UpdateLayeredWindow
                
                System.IntPtr screenDc = Win32.GetDC(System.IntPtr.Zero);
				System.IntPtr memDc = Win32.CreateCompatibleDC(screenDc);
				System.IntPtr hBitmap = System.IntPtr.Zero;
				System.IntPtr oldBitmap = System.IntPtr.Zero;
				int iHeight = Height;
				System.Drawing.Point loc = new System.Drawing.Point(this.Location.X, this.Location.Y);

				System.Drawing.Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
				loc.X = workingArea.Width/2 - this.Width/2;
				loc.Y = Screen.PrimaryScreen.WorkingArea.Height / 2  - this.Height/2;
                
				try
				{
					// Get handle to the Bitmap
					hBitmap = bitmap.GetHbitmap(System.Drawing.Color.FromArgb(0));
					oldBitmap = Win32.SelectObject(memDc, hBitmap);

                    Win32.Size size = new Win32.Size(this.Width, iHeight);
                    Win32.Point pointSource = new Win32.Point(0 ,0);
                    Win32.Point topPos = new Win32.Point(loc.X, loc.Y);
                    Win32.BLENDFUNCTION blend = new Win32.BLENDFUNCTION();
					blend.BlendOp = Win32.AC_SRC_OVER;
					blend.BlendFlags = 0;
					blend.SourceConstantAlpha = opacity;
					blend.AlphaFormat =  Win32.AC_SRC_ALPHA;

					Win32.UpdateLayeredWindow(handle, screenDc, ref topPos, ref size, memDc, ref pointSource, 0, ref blend, Win32.ULW_ALPHA);
				}
				finally
				{
                    Win32.ReleaseDC(System.IntPtr.Zero, screenDc);
					if (hBitmap != System.IntPtr.Zero)
					{
						// The bitmap is selected out of the memory DC before deletion, since a
						// selected GDI object cannot be deleted.
						Win32.SelectObject(memDc, oldBitmap);
						Win32.DeleteObject(hBitmap);
					}
					Win32.DeleteDC(memDc);
				}
				rndFinished=true;

				return;
			}
			// Reached only with a null bitmap; resetting keeps later repaints possible.
			rndFinished=true;
			System.Console.WriteLine("NO SPLASH IMAGE");
		}





		#endregion
	}


}
