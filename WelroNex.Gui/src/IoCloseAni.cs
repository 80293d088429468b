/*
 * Plays a fading water-ripple animation in a borderless layered window at a given screen position.
 * The constructor copies the supplied bitmap into a larger transparent canvas and starts a timer.
 * Each tick rebuilds a frame from that canvas and distorts it with Water, which fills static
 * displacement tables and hands them to one of two pixel filters. SetBitmap then pushes the frame
 * to the window at falling opacity. When the tick counter runs out, the bitmaps and timer are
 * disposed and the window closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WelroNex.Gfx.Preferences;

namespace WelroNex.Gui
{
    public class IoCloseAni : Form
    {
        /// <summary>
        /// Padded copy of the source image; every frame is rebuilt from it, so it is never
        /// distorted itself.
        /// </summary>
        private Bitmap bmpOrig;

        private Timer timer1;
        private System.ComponentModel.IContainer components;
        private Bitmap bitmap;
        private Graphics g;
        /// <summary>
        /// Ticks remaining; counts down from the preferred duration and drives both wave strength
        /// and opacity.
        /// </summary>
        private int ia;
        /// <summary>
        /// Tick count at the start, kept fixed so the elapsed ticks and the opacity step can be
        /// derived from it.
        /// </summary>
        private int dur;
        /// <summary>
        /// Screen position of the padded canvas's top-left corner, used as the window position by
        /// SetBitmap.
        /// </summary>
        private Point location = new Point(0,0);
        /// <summary>
        /// Scale factor for the distortion pass; 1 processes the canvas at full size.
        /// </summary>
        private float quality = 1;
        /// <summary>
        /// Selects the interpolating filter instead of the nearest-pixel filter in Water.
        /// </summary>
        private bool aa;

        public IoCloseAni()
        {
            FormBorderStyle = FormBorderStyle.None;
        }

        public IoCloseAni(Bitmap _bitmap, Point _location) {

            FormBorderStyle = FormBorderStyle.None;

            // Moves the window up and left by the 25-pixel margin added below, so the original
            // image stays where it was on screen.
            location = new Point(_location.X-25, _location.Y-25);

            ia = GaldeRioPreferences.formAniDur;
            quality = GaldeRioPreferences.formAniQuality;
            aa = GaldeRioPreferences.formAniAA;

            // formAniDur must be at least 1, since dur is later a divisor in the opacity
            // calculation.
            dur = ia;

            // The canvas is 50 pixels wider and taller and uses 32-bit ARGB, the only format
            // SetBitmap accepts.
            bmpOrig = new Bitmap(_bitmap.Width + 50, _bitmap.Height + 50, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            g = Graphics.FromImage(bmpOrig);

            // Drawing at (25,25) leaves a 25-pixel transparent margin on every side.
            g.DrawImage(_bitmap, 25, 25);

            startAni();
        }

        public void startAni() {

            components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);

            this.timer1.Enabled = true;
            // With 30 ms ticks, a duration of 30 ticks lasts about 0.9 seconds.
            this.timer1.Interval = 30;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            timer1.Enabled = true;
            // The first frame is the undistorted canvas at full opacity, drawn before the window
            // is shown.
            this.SetBitmap(bmpOrig);
            Show();
        }

        private void timer1_Tick(object sender, System.EventArgs e)
        {
            ia--;

            // Final tick: free the frame, the canvas, the graphics object and the timer, then
            // close.
            if (ia < 1) {
                if(bitmap != null)
                    bitmap.Dispose();
                if (bmpOrig != null)
                    bmpOrig.Dispose();
                if(g != null)
                    g.Dispose();
                timer1.Dispose();
                this.Close();
            }

            // Closing a window opened with Show disposes it, so on the last tick this block is
            // skipped.
            if (!IsDisposed)
            {
                // A new bitmap is made on every tick, so the previous frame is released first.
                if (bitmap != null)
                    bitmap.Dispose();

                if (g != null)
                    g.Dispose();

                if (quality == 1)
                {
                    bitmap = new Bitmap(bmpOrig);
                }
                else
                {
                    // Example: a 250x150 canvas at quality 0.5 is distorted at 125x75 and scaled
                    // back up afterwards.
                    bitmap = new Bitmap(bmpOrig, (int)(bmpOrig.Width * quality), (int)(bmpOrig.Height * quality));
                }

                // Wave amplitude grows by one per tick: with dur 20, the first tick gives nWave 1
                // and the tenth gives 10.
                int nWave = dur - ia;

                Water(bitmap, (short)nWave, aa);

                if (quality != 1) {
                    Bitmap reduced = bitmap;
                    bitmap = new Bitmap(reduced, bmpOrig.Width, bmpOrig.Height);
                    reduced.Dispose();
                }

                // Opacity uses integer division: dur 20 gives a step of 12, so ia 19 yields 228
                // and ia 1 yields 12, and the frame fades as ia falls.
                SetBitmap(bitmap, (byte)((255 / dur) * ia));
            }
        }

        /// <summary>
        /// Displacement tables are shared by all instances and reused between calls; Water
        /// reallocates them only when the bitmap size changes. Both are indexed [x][y].
        /// </summary>
        private static PointF[][] fp = new PointF[1][];

        private static Point[][] pt = new Point[1][];
 
		/// <summary>
		/// Builds a source coordinate for every pixel by shifting x by nWave times a sine of y, and
		/// y by nWave times a cosine of x, then remaps the bitmap in place. Coordinates outside the
		/// bitmap become 0. Example: at y 32, 6.283*32/128 is about 1.57, whose sine is about 1, so
		/// nWave 5 samples roughly 5 pixels to the right. Always returns true.
		/// </summary>
		public static bool Water( Bitmap b, short nWave, bool bSmoothing ) 
		{
			int nWidth = b.Width;
			int nHeight = b.Height;
 
			// The size check on fp decides whether both tables are rebuilt; pt is resized together
			// with fp.
			if ( fp.Length != nWidth || fp[0]==null || fp[0].Length != b.Height ) 
			{
				fp = new PointF[ nWidth ][];

				for( int i = 0; i < nWidth; i++ )
					fp[i] = new PointF[ nHeight ];

				pt = new Point[ nWidth ][];
				
				for( int i = 0; i < nWidth; i++ )
					pt[i] = new Point[ nHeight ];
			}

			Point	center = new Point();
			
			center.X = nWidth / 2;
			center.Y = nHeight / 2;
			float	nX, nY, fx, fy;
			if( bSmoothing ) 
			{
				for( int x = 0; x < nWidth; x++ )
					for( int y = 0; y < nHeight; y++ ) 
					{
						fx = nWave * (float)Math.Sin( 6.283f * y / 128f );
						fy = nWave * (float)Math.Cos( 6.283f * x / 128f );
						nX = x + fx;
						nY = y + fy;
						if ( nX > 0 && nX < nWidth ) fp[x][y].X = (float) nX;
						else		 fp[x][y].X = 0;
						if ( nY > 0 && nY < nHeight ) fp[x][y].Y = (float) nY;
						else		 fp[x][y].Y = 0;
					}
				OffsetFilterAntiAlias( b, fp );
			} 
			else 
			{
				for( int x = 0; x < nWidth; x++ )
					for( int y = 0; y < nHeight; y++ ) 
					{
						fx = nWave * (float)Math.Sin( 6.283f * y / 128f );
						fy = nWave * (float)Math.Cos( 6.283f * x / 128f );
						nX = x + fx;
						nY = y + fy;
						// Truncating to int samples the lower-left pixel with no blending.
						if ( nX > 0 && nX < nWidth ) pt[x][y].X = (int) nX;
						else		 pt[x][y].X = 0;
						if ( nY > 0 && nY < nHeight ) pt[x][y].Y = (int) nY;
						else		 pt[x][y].Y = 0;
					}
				OffsetFilterAbs(b, pt);
			}
			return true;
		}
 
		/// <summary>
		/// Copies each pixel of b from the position named in offset[x][y]. It reads from a clone,
		/// so pixels already written never feed later ones. Positions outside the bitmap leave the
		/// target pixel unchanged. Both bitmaps are locked as 32-bit ARGB, 4 bytes per pixel.
		/// </summary>
		public static unsafe bool OffsetFilterAbs( Bitmap b, Point[][] offset ) 
		{
			Bitmap bSrc = (Bitmap) b.Clone();

			System.Drawing.Imaging.BitmapData bmData = b.LockBits(
				new Rectangle( 0, 0, b.Width, b.Height ),
				System.Drawing.Imaging.ImageLockMode.ReadWrite,
				System.Drawing.Imaging.PixelFormat.Format32bppArgb);

			System.Drawing.Imaging.BitmapData bmSrc = bSrc.LockBits(
				new Rectangle( 0, 0, bSrc.Width, bSrc.Height ),
				System.Drawing.Imaging.ImageLockMode.ReadWrite,
				System.Drawing.Imaging.PixelFormat.Format32bppArgb);
 
			int scanline = bmData.Stride;
 
			System.IntPtr Scan0 = bmData.Scan0;
			System.IntPtr SrcScan0 = bmSrc.Scan0;
 
			unsafe
			{
 
				byte * p = (byte *)(void *)Scan0;
				byte * pSrc = (byte *)(void *)SrcScan0;
 
				// Bytes of row padding past the last pixel, added after each row so p starts the
				// next row correctly.
				int nOffset = bmData.Stride - b.Width*4;
				int nWidth = b.Width;
				int nHeight = b.Height;
 
				int xOffset, yOffset;
 
				for(int y=0; y < nHeight; ++y)
				{
					for(int x=0; x < nWidth; ++x )
					{ 
						xOffset = offset[x][y].X;
						yOffset = offset[x][y].Y;
 
						if ( yOffset >= 0 && yOffset < nHeight && xOffset >= 0 && xOffset < nWidth ) 
						{
							// The source address is row times stride plus column times 4; the four
							// bytes are copied as one pixel.
							p[0] = pSrc[ yOffset * scanline + xOffset * 4 ]; 
							p[1] = pSrc[ yOffset * scanline + xOffset * 4 + 1 ]; 
							p[2] = pSrc[ yOffset * scanline + xOffset * 4 + 2 ]; 
							p[3] = pSrc[ yOffset * scanline + xOffset * 4 + 3 ]; 
						}
						p += 4; 
					}
					p += nOffset;
				}
			}
 
			b.UnlockBits( bmData );
			bSrc.UnlockBits( bmSrc );
			bSrc.Dispose();
			return true;
		}
 
		/// <summary>
		/// Bilinear remap: each target pixel blends, channel by channel, the four source pixels
		/// around its fractional position, read from a clone of b. A pixel whose position lacks a
		/// right or lower neighbour inside the bitmap keeps its value, so the last column and row
		/// are never rewritten.
		/// </summary>
		public static unsafe bool OffsetFilterAntiAlias( Bitmap b, PointF[][] fp) 
		{
			Bitmap bSrc = (Bitmap) b.Clone();
 
			System.Drawing.Imaging.BitmapData bmData = b.LockBits(
				new Rectangle( 0, 0, b.Width, b.Height ),
				System.Drawing.Imaging.ImageLockMode.ReadWrite,
				System.Drawing.Imaging.PixelFormat.Format32bppArgb);
 
			System.Drawing.Imaging.BitmapData bmSrc = bSrc.LockBits(
				new Rectangle( 0, 0, bSrc.Width, bSrc.Height ),
				System.Drawing.Imaging.ImageLockMode.ReadWrite,
				System.Drawing.Imaging.PixelFormat.Format32bppArgb);
 
			int scanline = bmData.Stride;
			IntPtr Scan0 = bmData.Scan0;
			IntPtr SrcScan0 = bmSrc.Scan0;
 
			unsafe
			{
 
				byte * p = (byte *)(void *)Scan0;
				byte * pSrc = (byte *)(void *)SrcScan0;


				int nOffset = bmData.Stride - b.Width*4;
				int nWidth = b.Width;
				int nHeight = b.Height;
 
				float xOffset, yOffset;

				float u, v;
				float uu, vv;
				int x, y;

				int ixOffset, iyOffset;

				byte c1, c2;
 
				for(int i=0; i < nHeight; ++i)
				{
					for(int j=0; j < nWidth; ++j ) 
					{
						xOffset = fp[j][i].X;
						yOffset = fp[j][i].Y;
 
						ixOffset = (int) Math.Floor( xOffset );
						iyOffset = (int) Math.Floor( yOffset );
 
						x = ixOffset + 1;
						y = iyOffset + 1;
 
						// Example: xOffset 10.25 uses columns 10 and 11 with weights 0.75 and
						// 0.25.
						u = xOffset - ixOffset;
						v = yOffset - iyOffset;
 
						uu = 1 - u;
						vv = 1 - v;
 
						if ( iyOffset >= 0 && y < nHeight && ixOffset >= 0 && x < nWidth ) 
						{
							// Blends along the upper row (c1) and lower row (c2), then vertically
							// by v; each intermediate result is truncated to a byte.
							c1 = (byte)( uu * pSrc[ iyOffset * scanline + ixOffset * 4 ]     + u * pSrc[ iyOffset * scanline + x * 4 ]);
							c2 = (byte)( uu * pSrc[ y * scanline + ixOffset * 4] + u *pSrc[ y * scanline + 4 * x ]);
 
							// The target is addressed directly by row and column, so p is never
							// advanced here.
							p[ j * 4 + i * scanline    ] = (byte)(vv * c1 + v * c2 );
                            
							c1 = (byte)( uu * pSrc[ iyOffset * scanline + ixOffset  * 4 + 1] + u *pSrc[ iyOffset * scanline + x * 4 + 1] );
							c2 = (byte)( uu * pSrc[ y * scanline + ixOffset * 4 + 1 ] + u * pSrc[ y * scanline + 4 * x + 1]);
 
							p[ j * 4 + i * scanline  + 1  ]   = (byte)(vv * c1 + v * c2);
                            
							c1 = (byte)(uu * pSrc[ iyOffset * scanline + ixOffset * 4 + 2 ] + u * pSrc[ iyOffset * scanline + x * 4 + 2] );
							c2 = (byte)( uu * pSrc[ y * scanline + ixOffset * 4 + 2] + u * pSrc[ y * scanline + 4 * x + 2] );
							p[ j * 4 + i * scanline  + 2  ]   = (byte)(vv * c1 + v * c2);
                            
							c1 = (byte)( uu * pSrc[ iyOffset * scanline + ixOffset * 4 + 3] + u * pSrc[ iyOffset * scanline + x * 4 + 3]);
							c2 = (byte)( uu * pSrc[ y * scanline + ixOffset * 4 + 3] + u * pSrc[ y * scanline + 4 * x + 3] );
							p[ j * 4 + i * scanline  + 3  ]   = (byte)(vv * c1 + v * c2);
						}
					}
				}
			}
 
			b.UnlockBits( bmData );
			bSrc.UnlockBits( bmSrc );
			bSrc.Dispose();
			return true;
		}

        /// <summary>
        /// Update the window bitmap using alpha value 100%
        /// </summary>
        /// <param name="bitmap">Image</param> 
        public void SetBitmap(Bitmap bitmap) {
            SetBitmap(bitmap, 255);
        }

        /// <summary>
        /// Update the window bitmap
        /// </summary>
        /// <param name="bitmap">Image</param> 
        public void SetBitmap(Bitmap bitmap, byte opacity) {
            // UpdateLayeredWindow is given per-pixel alpha, so only 32-bit ARGB bitmaps are
            // accepted.
            if(bitmap.PixelFormat != System.Drawing.Imaging.PixelFormat.Format32bppArgb)
                throw new ApplicationException("not 32ppp");

            IntPtr screenDC = Win32.GetDC(IntPtr.Zero);
            IntPtr memDc = Win32.CreateCompatibleDC(screenDC);

            IntPtr hBitmap = IntPtr.Zero, oldBitmap = IntPtr.Zero;
            try {
                // Converts the bitmap to a GDI handle and selects it into a memory DC that is
                // compatible with the screen.
                hBitmap = bitmap.GetHbitmap(Color.FromArgb(0));
                oldBitmap = Win32.SelectObject(memDc, hBitmap);

                Win32.Size size = new Win32.Size(bitmap.Width, bitmap.Height);
                Win32.Point position = new Win32.Point(0,0);
                Win32.Point location = new Win32.Point(this.location.X, this.location.Y);
                Win32.BLENDFUNCTION blend = new Win32.BLENDFUNCTION();
                blend.BlendOp = Win32.AC_SRC_OVER;
                blend.BlendFlags = 0;
                // Constant opacity scales the bitmap's own per-pixel alpha; 255 leaves it
                // unchanged.
                blend.SourceConstantAlpha = opacity;
                blend.AlphaFormat = Win32.AC_SRC_ALPHA;
                // Handle cannot be used once the form is disposed, so the update is skipped then.
                if(!IsDisposed)
                Win32.UpdateLayeredWindow(Handle, screenDC, ref location, ref size, memDc, ref position, 0, ref blend, Win32.ULW_ALPHA);
            } finally {
                // Runs on every call, even after an exception, freeing the screen DC, the bitmap
                // handle and the memory DC made for this frame. The old bitmap is selected back
                // before the new one is deleted.
                Win32.ReleaseDC(IntPtr.Zero, screenDC);
                if (hBitmap != IntPtr.Zero) {
                    Win32.SelectObject(memDc, oldBitmap);
                    Win32.DeleteObject(hBitmap);
                }
                Win32.DeleteDC(memDc);
            }
        }

        protected override CreateParams CreateParams {
            get {
                CreateParams cp = base.CreateParams;
                // Adds an extended-style bit at window creation; the window's content comes only
                // from UpdateLayeredWindow in SetBitmap.
                cp.ExStyle |= 0x00080000;
                return cp;
            }
        }
        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IoCloseAni));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Interval = 33;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // fCloseAni
            // 
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "fCloseAni";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
