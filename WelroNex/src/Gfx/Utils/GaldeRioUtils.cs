/*
 * Static GDI+ helpers: shared timers, outlined text, per-pixel recolouring, alpha and saturation
 * changes, glass-style gradient faces and 3x3 convolution filters. Pixel work locks a Bitmap,
 * walks its memory through the private PixelDataA (four bytes, BGRA) and PixelData (three bytes,
 * BGR) structs or raw byte pointers, and unlocks before returning. Methods that return an image
 * build a new Bitmap and leave their input alone, while clear, everythingToWhite and the filter
 * methods change the bitmap passed in. createGlassFace is built from createGradient columns, and
 * the named filters only fill a ConvMatrix and hand it to Conv3x3 or Conv3x3Alpha.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using WelroNex.Gfx.Colors;
using WelroNex.Gfx.Cache;

namespace WelroNex.Gfx.Utils{
	public class GaldeRioUtils{
		
		// Timers
		
		public static Timer          timer;
		/// <summary>
		/// StartTimer does not attach this handler to the timer's Tick event.
		/// </summary>
		public static EventHandler   timerTick;
		
		/// <summary>
		/// Unlike the Windows Forms timer, a System.Timers.Timer with no SynchronizingObject raises
		/// Elapsed on a thread-pool thread, so handlers that touch controls must marshal back, for
		/// example with Invoke.
		/// </summary>
		public static System.Timers.Timer 	sysTimer; 
		
		public static Bitmap         renderBmp;
		
		/// <summary>
		/// Creates the Windows Forms timer only on the first call; later calls find it non-null and
		/// change nothing. The 20 ms interval allows at most about 50 Tick events a second, and
		/// Tick is raised through the message loop of the thread that created the timer.
		/// </summary>
		public static void StartTimer(){
			
			if (timer==null){
				
				timer           = new Timer();
				timer.Interval  = 20;
				timer.Enabled   = true;	
				
			}			
			
		}
		
		/// <summary>
		/// Same create-once pattern as StartTimer. AutoReset true makes Elapsed repeat every 20 ms
		/// instead of firing once.
		/// </summary>
		public static void StartSysTimer(){
			
			if (sysTimer==null){
				
				sysTimer          = new System.Timers.Timer();
				sysTimer.Interval = 20;
				sysTimer.AutoReset= true;
				sysTimer.Enabled  = true;
				
				
			}			
			
		}
		
		// ************************************************************
		// CORE
		// ************************************************************
		
		public static Color getColorOffset(Color tmpColor, short rOffset, short gOffset, short bOffset){
				
			
			// Writes a console line on every call, so calling this per frame or per pixel floods
			// standard output.
			Console.WriteLine("recolor");
			
			// The channels are held as short so the sums can go below 0 or above 255 before
			// clamping. With R 250 and rOffset 10 the sum 260 is cut to 255; with G 5 and gOffset
			// -20 the sum -15 becomes 0.
			short r = tmpColor.R;
			short g = tmpColor.G;
			short b = tmpColor.B;
			
				r = (short)(r + rOffset);
				g = (short)(g + gOffset);
				b = (short)(b + bOffset);
		
			if(r>255){r=255;}
			if(g>255){g=255;}
			if(b>255){b=255;}
		
			if(r<0){r=0;}
			if(g<0){g=0;}
			if(b<0){b=0;}
		
			// The three-argument FromArgb makes the result fully opaque, so tmpColor's alpha is
			// not carried over.
			return Color.FromArgb( r, g , b  );
		}
		
		/// <summary>
		/// Draws an outline by stamping the text in brushBkg at the eight positions one pixel
		/// around (x, y), four diagonal and four straight, then draws it once in brush at (x, y).
		/// The foreground call must stay last so it sits on top of the halo; drawn earlier, the
		/// outline copies would cover it.
		/// </summary>
		public static void drawTextOut(Graphics g, Font font, Brush brush, Brush brushBkg, string text, int x, int y){
			int offset = 1;
			g.DrawString(text, font, brushBkg, x-offset, y-offset);									
			g.DrawString(text, font, brushBkg, x+offset, y+offset);
			g.DrawString(text, font, brushBkg, x-offset, y+offset);
			g.DrawString(text, font, brushBkg, x+offset, y-offset);
			
			g.DrawString(text, font, brushBkg, x, y-offset);	
			g.DrawString(text, font, brushBkg, x, y+offset);
			g.DrawString(text, font, brushBkg, x-offset, y);
			g.DrawString(text, font, brushBkg, x+offset, y);
			g.DrawString(text, font, brush, x, y);
			
		}
		/// <summary>
		/// Float overload of the same nine calls, with the halo distance taken from offset instead
		/// of fixed at 1. An offset of 0 stacks all eight halo copies exactly under the text.
		/// </summary>
		public static void drawTextOut(Graphics g, Font font, Brush brush, Brush brushBkg, string text, float x, float y, float offset){
			g.DrawString(text, font, brushBkg, x-offset, y-offset);									
			g.DrawString(text, font, brushBkg, x+offset, y+offset);
			g.DrawString(text, font, brushBkg, x-offset, y+offset);
			g.DrawString(text, font, brushBkg, x+offset, y-offset);
			
			g.DrawString(text, font, brushBkg, x, y-offset);	
			g.DrawString(text, font, brushBkg, x, y+offset);
			g.DrawString(text, font, brushBkg, x-offset, y);
			g.DrawString(text, font, brushBkg, x+offset, y);
			g.DrawString(text, font, brush, x, y);
			
		}
		
		/// <summary>
		/// Draws only the eight offset copies in brushBkg and skips the foreground pass, so the
		/// result is a thickened text shape in the background brush alone.
		/// </summary>
		public static void drawTextOutOnly(Graphics g, Font font, Brush brushBkg, string text, float x, float y, float offset){
					
			g.DrawString(text, font, brushBkg, x-offset, y-offset);									
			g.DrawString(text, font, brushBkg, x+offset, y+offset);
			g.DrawString(text, font, brushBkg, x-offset, y+offset);
			g.DrawString(text, font, brushBkg, x+offset, y-offset);
			
			g.DrawString(text, font, brushBkg, x, y-offset);	
			g.DrawString(text, font, brushBkg, x, y+offset);
			g.DrawString(text, font, brushBkg, x-offset, y);
			g.DrawString(text, font, brushBkg, x+offset, y);
			
		}
				
		// ************************************************************
		// Image process
		// ************************************************************
		public static Image getReColoredImg(Image imgTmp, Color colorBase) {
		
			// Works on a copy, so imgTmp is left unchanged and the caller owns the returned
			// bitmap.
			Bitmap     bmpTmp = new Bitmap(imgTmp);
						
			
			byte rBase = colorBase.R;
			byte gBase = colorBase.G;
			byte bBase = colorBase.B;
			byte aBase = colorBase.A;
		
		
			// The lock keeps the copy's own pixel format, yet the walk below reads four bytes per
			// pixel as PixelDataA, so the method depends on the copy having a 32-bit-per-pixel
			// format.
			BitmapData bmpData = bmpTmp.LockBits(new Rectangle(0, 0, bmpTmp.Width, bmpTmp.Height), ImageLockMode.ReadWrite, bmpTmp.PixelFormat);
			PixelDataA pxlData;
			
			unsafe
			{
				PixelDataA* pPixel = (PixelDataA*)bmpData.Scan0.ToPointer();
				
				int a;
				
	            // i counts pixels linearly and is not computed from x and y, so the nested loops
	            // only run width times height steps through memory in order. This lines up with
	            // the image only because 32-bit rows have no padding, which makes the stride
	            // exactly width times four.
	            uint i = 0;
				
				for (int x = 0; x < bmpTmp.Width; x++)
				{
					for (int y = 0; y < bmpTmp.Height; y++)
					{
						
						pxlData = pPixel[i];
						// The colour channels are replaced outright by colorBase, so only each
						// pixel's alpha still carries the source shape.
						pxlData.Red   = rBase;
						pxlData.Green = gBase;
						pxlData.Blue  = bBase;
						
						// Alpha drops by how far colorBase is from opaque. With aBase 128 the drop
						// is 127, so an alpha of 200 becomes 73, and 100 would give -27, which is
						// clamped to 0. An opaque colorBase leaves alpha unchanged.
						a = pxlData.Alpha - (255-aBase);
						
						if (a<0){
							a = 0;
						}
						
						pxlData.Alpha = (byte)a;
						
						
						pPixel[i] = pxlData;
						i++;
					}
				}
				
				
			}
						
			// The copy must be unlocked before it is returned, because a bitmap that is still
			// locked cannot be drawn or locked again.
			bmpTmp.UnlockBits(bmpData);
			
			return bmpTmp;
			
		}
		
		/// <summary>
		/// Locks as 32bppArgb whatever the bitmap's own format, so GDI+ hands over converted pixels
		/// and writes them back on unlock. Every pixel becomes white with alpha 0, in place, and
		/// true is returned when the loop finishes.
		/// </summary>
		public static unsafe bool clear(Bitmap bmpTmp) {
		
			  // Lock the bits of the bitmap.  
			  BitmapData bmpData = bmpTmp.LockBits(  
			    new Rectangle(0, 0, bmpTmp.Width,   
			                        bmpTmp.Height),  
			    ImageLockMode.ReadWrite,  
			    PixelFormat.Format32bppArgb);  
			  
			  
			  
			  PixelDataA* pPixelStart = (PixelDataA*)bmpData.Scan0.ToPointer();  
			  // temp pointers:  
			  PixelDataA* pPixel;  
			  
			  
			  
			  
			  
			  PixelDataA pxlDataTmp;
			  
			  pxlDataTmp.Alpha = 0;
			  pxlDataTmp.Red   = 255;
			  pxlDataTmp.Green = 255;
			  pxlDataTmp.Blue  = 255;
			   // Total pixel count.  
			  uint pixCount = (uint)(bmpTmp.Width*bmpTmp.Height);  
			  
			  
			  
			  // set all pixels to transparent white
			  for (uint pix = 0; pix < pixCount; pix++) {  
			    // Pixels are addressed as pPixelStart plus a linear index, which covers the whole
			    // image because a 32bppArgb row has a stride of exactly width times four.
			    pPixel = pPixelStart + pix;  
			    *pPixel =pxlDataTmp;  
			  }  	
			 
			  
			  // Unlock Bits.  
			  bmpTmp.UnlockBits(bmpData);  
			  return true;
		}
		
		
		/// <summary>
		/// Sets red, green and blue of every pixel to 255 but keeps each pixel's alpha, turning
		/// bmpTmp in place into a white silhouette of its own shape.
		/// </summary>
		public static unsafe bool everythingToWhite(Bitmap bmpTmp) {
		
			  // Lock the bits of the bitmap.  
			  BitmapData bmpData = bmpTmp.LockBits(  
			    new Rectangle(0, 0, bmpTmp.Width,   
			                        bmpTmp.Height),  
			    ImageLockMode.ReadWrite,  
			    PixelFormat.Format32bppArgb);  
			  
			  
			  
			  PixelDataA* pPixelStart = (PixelDataA*)bmpData.Scan0.ToPointer();  
			  // temp pointers:  
			  PixelDataA* pPixel;  
			  
			  
			  
			  
			  
			  PixelDataA pxlDataTmp;
			  
			  pxlDataTmp.Alpha = 0;
			  pxlDataTmp.Red   = 255;
			  pxlDataTmp.Green = 255;
			  pxlDataTmp.Blue  = 255;
			   // Total pixel count.  
			  uint pixCount = (uint)(bmpTmp.Width*bmpTmp.Height);  
			  
			  
			  
			  // set destination to white all, keep alpha
			  for (uint pix = 0; pix < pixCount; pix++) {  
			    pPixel = pPixelStart + pix;  
			  	
				// Each pixel is read first so that its alpha survives; only the three colour
				// channels are overwritten.
				pxlDataTmp =  *pPixel;  
			    pxlDataTmp.Red   = 255;
			    pxlDataTmp.Green = 255;
			    pxlDataTmp.Blue  = 255;
			    
			    *pPixel = pxlDataTmp;
			  }  	
			 
			  
			  // Unlock Bits.  
			  bmpTmp.UnlockBits(bmpData);  
			  return true;
		}
		
		/// <summary>
		/// Returns a copy in which every pixel's alpha is lowered by 255 minus alpha and clamped at
		/// 0, so existing transparency is kept and the whole image fades. With alpha 64 the drop is
		/// 191, turning 255 into 64 and 150 into 0, while alpha 255 leaves the image as it was. As
		/// in getReColoredImg, the lock keeps the copy's format and the walk assumes four bytes per
		/// pixel.
		/// </summary>
		public static unsafe Image getAlphaImg(Image imgTmp, byte alpha){
		
			Bitmap     bmpTmp = new Bitmap(imgTmp);
		
			BitmapData bmpData = bmpTmp.LockBits(new Rectangle(0, 0, bmpTmp.Width, bmpTmp.Height), ImageLockMode.ReadWrite, bmpTmp.PixelFormat);
			PixelDataA pxlData;
			
			
				PixelDataA* pPixel = (PixelDataA*)bmpData.Scan0.ToPointer();
				
				short tmp=0;
				
				byte alphaInv = (byte)(255-alpha);
				
				uint pixCount = (uint)(bmpTmp.Width*bmpTmp.Height);
	            
				 
				// The main loop handles four pixels per pass and runs only while a full group of
				// four remains; the condition i + 3 < pixCount keeps the last group inside the
				// image. For 10 pixels it runs for i = 0 and 4, covering indices 0 to 7.
				for (uint i = 0; i + 3 < pixCount; i+=4)
				{
					
						
						pxlData     = pPixel[i];
						
						// The difference can go negative, so it is kept as a short and clamped
						// before the cast back to byte.
						tmp = (short)(pxlData.Alpha - alphaInv);
						
						if (tmp<0){
							tmp = 0;
						}
						
						pxlData.Alpha = (byte)(tmp);
						
						pPixel[i] = pxlData;
					
						pxlData     = pPixel[i+1];
						
						tmp = (short)(pxlData.Alpha - alphaInv);
						
						if (tmp<0){
							tmp = 0;
						}
						
						pxlData.Alpha = (byte)(tmp);
						
						pPixel[i+1] = pxlData;
						
						pxlData     = pPixel[i+2];
						
						tmp = (short)(pxlData.Alpha - alphaInv);
						
						if (tmp<0){
							tmp = 0;
						}
						
						pxlData.Alpha = (byte)(tmp);
						
						pPixel[i+2] = pxlData;
						
						pxlData     = pPixel[i+3];
						
						tmp = (short)(pxlData.Alpha - alphaInv);
						
						if (tmp<0){
							tmp = 0;
						}
						
						pxlData.Alpha = (byte)(tmp);
						
						pPixel[i+3] = pxlData;
						
				}
				
				// The tail starts at the last multiple of four and finishes the one to three
				// pixels the main loop left. For 10 pixels it starts at 8 and handles 8 and 9.
				// With fewer than four pixels the main loop never runs and this loop covers them
				// all; with none, it does nothing.
				for (uint i = pixCount - pixCount % 4; i < pixCount; i++)
				{
						pxlData     = pPixel[i];
						
						tmp = (short)(pxlData.Alpha - alphaInv);
						
						if (tmp<0){
							tmp = 0;
						}
						
						pxlData.Alpha = (byte)(tmp);
						
						pPixel[i] = pxlData;
				}
				
		
						
			bmpTmp.UnlockBits(bmpData);
			
			return bmpTmp;
			
		}
		
		
		public static void renderTread(){
		}
		
		/// <summary>
		/// Slides bmp1 out to the left while bmp2 comes in from the right, in a new bitmap of
		/// bmp1's size. aniPercent 0 shows only bmp1, 100 only bmp2.
		/// </summary>
		public static Bitmap getImgTransition(Bitmap bmp1, Bitmap bmp2, float aniPercent){
			
			// The result always has bmp1's size and is 32bppArgb. Any part of bmp2 beyond that
			// area is clipped, and the caller owns and must dispose the returned bitmap.
			Bitmap   bmpTmp = new Bitmap(bmp1.Width, bmp1.Height, PixelFormat.Format32bppArgb);
			// x is the slide distance in pixels, truncated to an int. With bmp1 200 wide and
			// aniPercent 25, x is 50, so bmp1 is drawn at -50 with its left 50 columns cut off,
			// and bmp2 starts at 150 with its left 50 columns showing.
			int      x      = (int)(bmp1.Width*aniPercent/100);
			Graphics g      = Graphics.FromImage(bmpTmp);
			
				g.DrawImage(bmp1, -x, 0, bmp1.Width, bmp1.Height);
				g.DrawImage(bmp2, bmp1.Width-x, 0, bmp2.Width, bmp2.Height);
			
			g.Dispose();
			return bmpTmp;
		}
		
		/// <summary>
		/// Blends each pixel between its gray average and its own colour, with value as the
		/// percentage of the original colour kept. For R 200, G 100, B 0 the gray is 100, and value
		/// 50 gives R 150, G 100, B 50. Within 0 to 100, 0 yields grayscale and 100 leaves the
		/// colours unchanged.
		/// </summary>
		public static unsafe Image getReSurateImg(Image imgTmp, int value){
			
			Bitmap     bmpTmp  = new Bitmap(imgTmp);
			// Locking as 24bppRgb makes GDI+ convert the pixels to three-byte BGR to match
			// PixelData, whatever format the copy has, and write them back on unlock.
			BitmapData bmpData = bmpTmp.LockBits(new Rectangle(0, 0, bmpTmp.Width, bmpTmp.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
			PixelData* pPixel  = (PixelData*)bmpData.Scan0.ToPointer();
			
			
			int i    = 0;
			int gray = 0;
			
		
			
			PixelData pxlData; 
						
			unsafe {
				
				uint sat    = (byte)value;
				uint satInv = 100-sat;
				
				
				for (int y = 0; y < bmpTmp.Height; y++) {
						// Rows are padded to the stride, so each row starts from its own address.
						pPixel = (PixelData*)((byte*)bmpData.Scan0 + y * bmpData.Stride);
						i = 0;
						for (int x = 0; x < bmpTmp.Width; x++) {
							pxlData = pPixel[i];
							// Gray is the plain integer mean of the three channels, not a weighted
							// luminance, and it truncates, so 100, 100 and 101 give 100.
							gray    = (pxlData.Red+pxlData.Green+pxlData.Blue)/3;
							
							// For value from 0 to 100 the weights sum to 100, so each weighted sum
							// is at most 255 times 100 and the division by 100 always lands
							// between 0 and 255, which fits a byte.
							pxlData.Red   = (byte)((pxlData.Red*sat   + gray*satInv)/100);
							pxlData.Green = (byte)((pxlData.Green*sat + gray*satInv)/100);
							pxlData.Blue  = (byte)((pxlData.Blue*sat  + gray*satInv)/100);
							
							
							  
							pPixel[i] = pxlData;
							i++;
						}
					}
					bmpTmp.UnlockBits(bmpData);
			}
			
			return bmpTmp;
		}
				
		public static Bitmap createGlassFace(Color c11, Color c12, Color c21, Color c22, int w, int h){
			
			
		
			
			// The top band takes the height divided by 2.5, truncated, and the bottom band takes
			// the rest, so h 20 gives 8 rows from c11 to c12 and 12 rows from c21 to c22.
			// createGradient divides by rows minus 1, and a Bitmap of height 0 cannot be created,
			// so both bands need at least 2 rows, which holds from h 5 up.
			int h1   = (int)(h/2.5f);
			int h2   = h-h1;
			
			Bitmap bmpGradTop = createGradient(c11,c12,h1);
			Bitmap bmpGradBot = createGradient(c21,c22,h2);
			
			// The two gradients are first stacked into a column one pixel wide, which is tiled
			// sideways further down.
			Bitmap tmpBitmap  = new Bitmap(1,h,PixelFormat.Format32bppRgb);
			Graphics g        = Graphics.FromImage(tmpBitmap);
			// setToWorstQuality sets SourceCopy compositing, so the gradient pixels are copied
			// into the column exactly as they are, without blending.
			setToWorstQuality(ref g);
				
			  
				g.DrawImageUnscaled( bmpGradTop, 0, 0 );
				g.DrawImageUnscaled( bmpGradBot, 0, h1 );
			
			// The TextureBrush is made from the column while the column still exists; the column's
			// Graphics and all three bitmaps are disposed only after that.
			Brush brush       = new TextureBrush(tmpBitmap);
				g.Dispose();
			tmpBitmap.Dispose();
			bmpGradTop.Dispose();
			bmpGradBot.Dispose();
			
			Bitmap bitmap = new Bitmap(w,h);
			Graphics temp = Graphics.FromImage(bitmap);
			setToWorstQuality(ref temp);
				// Filling the w by h rectangle repeats the one-pixel column at every x, so each
				// row has a single colour and the face changes only from top to bottom.
				temp.FillRectangle(brush,new Rectangle(0,0,w,h));
			temp.Dispose();
			brush.Dispose();
			
			
			return bitmap;
			
		}
		
		/// <summary>
		/// Derives four colours from one base. Color.GetBrightness, which returns 0 to 1, is
		/// lowered by 0.165, 0.3 and 0.175 and passed through the HSL type as Luminance, giving
		/// three darker shades. For brightness 0.5 the target luminances are 0.335, 0.2 and 0.325.
		/// </summary>
		public static Bitmap createGlassFace(Color color, int w, int h){
			
			
			HSL hsl;
				hsl            = HSL.FromRGB(color.R,color.G,color.B);
				hsl.Luminance  = (color.GetBrightness()-0.165f); 
				
			Color c11 = hsl.RGB;
			
				hsl.Luminance  = (color.GetBrightness()-0.3f); 
				
			Color c12 = hsl.RGB;
			
				hsl.Luminance  = (color.GetBrightness()-0.175f); 
				
			Color c21 = hsl.RGB;
			
			
			// The arguments are shifted one place against the parameters of the four-colour
			// overload: color becomes its c11, the local c11 its c12, c12 its c21 and c21 its c22.
			// The top band therefore runs from the base colour to the first shade, and the bottom
			// band runs from the darkest shade to the third.
			return createGlassFace(color,c11,c12,c21, w, h);
			
		}
		
		/// <summary>
		/// Keeps the HSL value built from baseColor but fixes Luminance at 0.1, giving a very dark
		/// colour of the same hue whatever the base brightness.
		/// </summary>
		public static Color getOutlineColor(Color baseColor){
			
			HSL hsl;
				hsl            = HSL.FromRGB(baseColor.R,baseColor.G,baseColor.B);
				hsl.Luminance  = 0.1f;
				
			return hsl.RGB;
		}
		
		/// <summary>
		/// Nearest-neighbour scaling with SourceCopy compositing means drawn pixels replace the
		/// destination, alpha included, instead of blending with it.
		/// </summary>
		public static void setToWorstQuality(ref Graphics g){
			
			g.InterpolationMode 	= System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;                                                             
			g.SmoothingMode 		= System.Drawing.Drawing2D.SmoothingMode.HighSpeed;                                                                       
			g.CompositingMode 	= System.Drawing.Drawing2D.CompositingMode.SourceCopy;                                                                    
			g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;                                                                 
			g.PixelOffsetMode 	= System.Drawing.Drawing2D.PixelOffsetMode.HighSpeed;      
			
		}
		
		/// <summary>
		/// The high-quality counterpart: bicubic interpolation, anti-aliasing and SourceOver, so
		/// partly transparent pixels blend onto what is already drawn.
		/// </summary>
		public static void setToBestQuality(ref Graphics g){
			
			g.InterpolationMode 	= System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;                                                             
			g.SmoothingMode 		= System.Drawing.Drawing2D.SmoothingMode.HighQuality;                                                                       
			g.CompositingMode 	= System.Drawing.Drawing2D.CompositingMode.SourceOver;                                                                    
			g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;                                                                 
			g.PixelOffsetMode 	= System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;      
			
		}
		
		/// <summary>
		/// Builds a gradient one pixel wide, running from c1 at row 0 to c2 at the last row.
		/// Indexing pPixel by y works because a one-pixel row of 32 bits is four bytes, exactly one
		/// PixelDataA, so row y is element y.
		/// </summary>
		public static unsafe Bitmap createGradient(Color c1, Color c2, int height){
			
			Bitmap bmpTmp       = new Bitmap(1,height);
			
			BitmapData bmpData = bmpTmp.LockBits(new Rectangle(0, 0, bmpTmp.Width, bmpTmp.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppRgb);
			// Alpha is left as read through the lock, unlike the wide overload, which sets it to
			// 255.
			PixelDataA pxlData;
			
			
				PixelDataA* pPixel = (PixelDataA*)bmpData.Scan0.ToPointer();
				
				
				// Each channel steps by its difference divided by height minus 1 and is truncated
				// to a byte. With c1.R 0, c2.R 255 and height 6, the rows get 0, 51, 102, 153, 204
				// and 255. A height of 1 makes the step a division by zero.
				float tmpR  = c2.R-c1.R;
				float tmpG  = c2.G-c1.G;
				float tmpB  = c2.B-c1.B;
				
				
				for (int y = 0; y < height; y++)
				{
					pxlData       = pPixel[y];
					
					pxlData.Red   = (byte)(c1.R+(tmpR/(height-1))*y);
					pxlData.Green = (byte)(c1.G+(tmpG/(height-1))*y);
					pxlData.Blue  = (byte)(c1.B+(tmpB/(height-1))*y);
					
					pPixel[y]     = pxlData;
				}
				
				
				
			bmpTmp.UnlockBits(bmpData);
			
			
			return bmpTmp;
		}
		
		/// <summary>
		/// The parameters come in the order height, then width. Each row's colour is computed once
		/// into pxlDataPool and then copied across the row, so the interpolation is done per row
		/// rather than per pixel.
		/// </summary>
		public static unsafe Bitmap createGradient(Color c1, Color c2, int height, int width){
			
			Bitmap bmpTmp       = new Bitmap(width,height);
			
			BitmapData bmpData = bmpTmp.LockBits(new Rectangle(0, 0, bmpTmp.Width, bmpTmp.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppRgb);
			
			unsafe
			{
				PixelDataA* pPixel = (PixelDataA*)bmpData.Scan0.ToPointer();
				
				
				float tmpR  = c2.R-c1.R;
				float tmpG  = c2.G-c1.G;
				float tmpB  = c2.B-c1.B;
				
				// i runs linearly over all width times height pixels, which lines up with the rows
				// only because 32-bit rows have a stride of exactly width times four.
				uint i = 0;
				
				
				PixelDataA[] pxlDataPool = new PixelDataA[height];
				
				
				for (int y = 0; y < height; y++)
				{
					// Same interpolation as the one-column overload, so a height of 1 divides by
					// zero here as well.
					pxlDataPool[y].Red   = (byte)(c1.R+(tmpR/(height-1))*y);
					pxlDataPool[y].Green = (byte)(c1.G+(tmpG/(height-1))*y);
					pxlDataPool[y].Blue  = (byte)(c1.B+(tmpB/(height-1))*y);
					// Opaque: GDI+ drops the fourth byte of 32bppRgb, libgdiplus keeps it as alpha.
					pxlDataPool[y].Alpha = 255;
				}
				
				
				for (int y = 0; y < bmpTmp.Height; y++)
				{
					for (int x = 0; x < bmpTmp.Width; x++)
					{
						
						
						pPixel[i]     = pxlDataPool[y];
						
						i++;
					}
				}
				
				
			}
			
			
			
			bmpTmp.UnlockBits(bmpData);
			
			
			return bmpTmp;
		}
		
		
		
		
		// Class ConvMatrix  
		public class ConvMatrix {
		  /// <summary>
		  /// Weights of the 3x3 neighbourhood, with Pixel as the centre weight. Conv3x3 divides the
		  /// weighted sum by Factor and then adds Offset. The defaults (centre 1, all others 0,
		  /// Factor 1, Offset 0) leave an image unchanged.
		  /// </summary>
		  public int TopLeft    = 0,
		             TopMid     = 0,
		             TopRight   = 0,
		             MidLeft    = 0,
		             MidRight   = 0,
		             BottomLeft = 0,
		             BottomMid  = 0,
		             BottomRight= 0,
		             Pixel      = 1,
		             Factor     = 1,
		             Offset     = 0;  
		             

		/// <summary>
		/// Sets all nine weights, the centre included, to nVal. Factor and Offset keep their
		/// values, so callers set them afterwards.
		/// </summary>
		public void SetAll(int nVal) {
			      TopLeft = TopMid = TopRight = MidLeft
			      = Pixel = MidRight = BottomLeft
			      = BottomMid = BottomRight = nVal;
			}  
		}
		
		/// <summary>
		/// Box blur: the eight neighbours weigh 1 and the centre nWeight, and Factor is their sum,
		/// nWeight plus 8, so a flat area keeps its value. nWeight 1 gives the plain 3x3 mean, and
		/// larger values keep more of the centre; nWeight -8 makes Factor 0, and the call returns
		/// false.
		/// </summary>
		public static bool Smooth(Bitmap b, int nWeight) {

		  ConvMatrix m = new ConvMatrix();
			  m.SetAll(1);
			  m.Pixel  = nWeight;
			  m.Factor = nWeight + 8;

		  return Conv3x3(b, m);
		}

		/// <summary>
		/// Same kernel. alpha true sends it to Conv3x3Alpha so transparency is blurred along with
		/// the colours; false uses the 24-bit Conv3x3.
		/// </summary>
		public static bool Smooth(Bitmap b, int nWeight, bool alpha) {

		  ConvMatrix m = new ConvMatrix();
			  m.SetAll(1);
			  m.Pixel  = nWeight;
			  m.Factor = nWeight + 8;
			  
		  if (alpha){
		  	
		  		return Conv3x3Alpha(b, m);
		  }else{
		  		return Conv3x3(b, m);
		  }

		  
		}
		
		/// <summary>
		/// Corners 1, edge neighbours 2 and the centre nWeight add up to nWeight plus 12, which is
		/// the Factor, so flat areas are preserved while nearer pixels count more.
		/// </summary>
		public static bool GaussianBlur(Bitmap b, int nWeight) {

		  ConvMatrix m = new ConvMatrix();
			  m.SetAll(1);
			  m.Pixel     = nWeight;
			  m.TopMid    = m.MidLeft = m.MidRight = m.BottomMid = 2;
			  m.Factor    = nWeight + 12;

		  return Conv3x3(b, m);
		}

		/// <summary>
		/// The left and right neighbours weigh 5, the other six neighbours 1 and the centre
		/// nWeight. They sum to nWeight plus 16, the Factor, so the blur leans sideways.
		/// </summary>
		public static bool HorizontalBlur(Bitmap b, int nWeight) {

		  ConvMatrix m = new ConvMatrix();
			 m.SetAll(1);
			 m.Pixel   = nWeight;
			 m.MidLeft = m.MidRight    = 5;
			 m.Factor  = nWeight + 16;
			  
		  return Conv3x3(b, m);
		}

		/// <summary>
		/// The neighbours weigh -1 and the centre nWeight, summing to nWeight minus 8, the Factor.
		/// nWeight 9 gives Factor 1, while nWeight 8 gives Factor 0, so the call returns false and
		/// b is left unchanged.
		/// </summary>
		public static bool MeanRemoval(Bitmap b, int nWeight) {

		  ConvMatrix m = new ConvMatrix();
			  m.SetAll(-1);
			  m.Pixel  = nWeight;
			  m.Factor = nWeight - 8;

		  return Conv3x3(b, m);
		}

		/// <summary>
		/// Corners 0, edge neighbours -2 and the centre nWeight sum to nWeight minus 8, which is
		/// the Factor, so flat areas stay as they are while local differences are boosted. nWeight
		/// 8 returns false, as in MeanRemoval.
		/// </summary>
		public static bool Sharpen(Bitmap b, int nWeight) {

		  ConvMatrix m    = new ConvMatrix();
			  m.SetAll(0);
			  m.Pixel     = nWeight;
			  m.TopMid    = m.MidLeft = m.MidRight = m.BottomMid = -2;
			  m.Factor    = nWeight - 8;

		  return Conv3x3(b, m);
		}
		
		
		
		/// <summary>
		/// Corners -1, edges 0 and the centre 4 sum to 0. Factor stays 1 and Offset 127 lifts the
		/// result, so flat areas become mid-gray 127 and edges push the value up or down from
		/// there.
		/// </summary>
		public static bool EmbossLaplacian(Bitmap b) {

		  ConvMatrix m = new ConvMatrix();
			  m.SetAll(-1);
			  m.TopMid = m.MidLeft = m.MidRight    = m.BottomMid    = 0;
			  m.Pixel  = 4;
			  m.Offset = 127;

		  return Conv3x3(b, m);
		}

		/// <summary>
		/// Top row -1, bottom row +1 and middle row 0, so the sum measures the change from the row
		/// above to the row below and horizontal edges show up. Offset 127 turns flat areas
		/// mid-gray.
		/// </summary>
		public static bool EdgeDetectQuick(Bitmap b) {

		  ConvMatrix m     = new ConvMatrix();
			  m.TopLeft    = m.TopMid = m.TopRight = -1;
			  m.MidLeft    = m.Pixel = m.MidRight   = 0;
			  m.BottomLeft = m.BottomMid= m.BottomRight= 1;
			  m.Offset     = 127;

		  return Conv3x3(b, m);
		}
		
		
		
		
		
		
		/// <summary>
		/// Applies m in place to every pixel of b that is not on its border. Factor 0 returns false
		/// and leaves b untouched; otherwise the method returns true. Bitmaps narrower or shorter
		/// than 3 pixels make the loop counts zero or less, so nothing changes but true is still
		/// returned.
		/// </summary>
		public static unsafe bool Conv3x3(Bitmap b, ConvMatrix m) {
		  // Avoid divide by zero errors  
		  if (0==m.Factor) return false;  
		  
		  // The sums are read from this clone, so pixels already filtered in this pass never feed
		  // into their neighbours' results.
		  Bitmap bSrc = (Bitmap)b.Clone();  
		  
		  // GDI+ still lies to us - the return format is BGR, NOT RGB.   
		  BitmapData bmData  = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);     
		  // Both bitmaps are locked as 24bppRgb, so each pixel is three bytes, with blue at offset
		  // 0, green at 1 and red at 2; alpha takes no part in the calculation.
		  BitmapData bmSrc   = bSrc.LockBits(new Rectangle(0, 0, bSrc.Width, bSrc.Height), ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);  
		  
		  int stride    = bmData.Stride;  
		  int stride2   = stride * 2;  
		  System.IntPtr Scan0    = bmData.Scan0;  
		  System.IntPtr SrcScan0 = bmSrc.Scan0;  
		  
		  unsafe  
		  {  
		    byte * p     = (byte *)(void *)Scan0;  
		    byte * pSrc  = (byte *)(void *)SrcScan0;  
		    
		    // pSrc points at the top-left of the current window and p at the same place in b, so
		    // each result goes to stride + 3 onward, the window's centre one row down and one
		    // pixel right. The inner loop advances (w - 2) * 3 bytes, and nOffset brings the total
		    // to one stride, the start of the next row: (w - 2) * 3 + stride + 6 - 3w = stride.
		    int nOffset   = stride + 6 - b.Width * 3;  
		    // The outermost rows and columns are never a window centre, so they keep their
		    // original values.
		    int nWidth    = b.Width - 2;  
		    int nHeight   = b.Height - 2;  
		    
		    int nPixel;  
		    
		    for (int y=0; y < nHeight; ++y) {  
		      for (int x=0; x < nWidth; ++x ) {  
		        // Red channel: bytes 2, 5 and 8 are the red bytes of the window's three columns on
		        // each of its three rows. The sum is divided by Factor with integer division,
		        // which truncates toward zero, and Offset is added afterwards.
		        nPixel = ( ( ( (pSrc[2]) * m.TopLeft)      + 
		             ( (pSrc[5]) * m.TopMid)     + 
		             ( (pSrc[8]) *m.TopRight)    + 
		             ( (pSrc[2 + stride])* m.MidLeft)    + 
		             ( (pSrc[5 + stride]) * m.Pixel)   + 
		             ( (pSrc[8 + stride]) * m.MidRight)   + 
		             ( (pSrc[2 + stride2]) * m.BottomLeft) + 
		             ( (pSrc[5 + stride2]) * m.BottomMid)   + 
		             ( (pSrc[8 + stride2]) * m.BottomRight)) / m.Factor) + m.Offset;  
		           
		                 // Results are clamped to the byte range, so a Sharpen sum of 300 becomes
		                 // 255, and an EdgeDetectQuick value of -200 plus 127 becomes 0.
		                 if (nPixel<0) nPixel=0;  
		                 if (nPixel>255) nPixel=255;  
		                p[5 + stride]=(byte)nPixel;  
		               
		               
		               // Green channel, from bytes 1, 4 and 7 of each window row.
		               nPixel = ( ( ( (pSrc[1]) * m.TopLeft)      + 
		             ( (pSrc[4]) * m.TopMid)     + 
		             ( (pSrc[7]) *m.TopRight)    + 
		             ( (pSrc[1 + stride])* m.MidLeft)    + 
		             ( (pSrc[4 + stride]) * m.Pixel)   + 
		             ( (pSrc[7 + stride]) * m.MidRight)   + 
		             ( (pSrc[1 + stride2]) * m.BottomLeft) + 
		             ( (pSrc[4 + stride2]) * m.BottomMid)   + 
		             ( (pSrc[7 + stride2]) * m.BottomRight)) / m.Factor) + m.Offset;  
		                 
		                 if (nPixel<0) nPixel=0;  
		                 if (nPixel>255) nPixel=255;  
		                p[4+stride]=(byte)nPixel;  
		               
		               
		               // Blue channel, from bytes 0, 3 and 6. The parentheses are placed
		               // differently from the red and green sums, but the order is the same:
		               // divide by Factor, then add Offset.
		               nPixel = ( (pSrc[0]  * m.TopLeft)      + 
		             ( (pSrc[3]) * m.TopMid)     + 
		             ( (pSrc[6]) *m.TopRight)    + 
		             ( (pSrc[0 + stride])* m.MidLeft)    + 
		             ( (pSrc[3 + stride]) * m.Pixel)   + 
		             ( (pSrc[6 + stride]) * m.MidRight)   + 
		             ( (pSrc[0 + stride2]) * m.BottomLeft) + 
		             ( (pSrc[3 + stride2]) * m.BottomMid)   + 
		             ( (pSrc[6 + stride2]) * m.BottomRight)) / m.Factor + m.Offset;  
		                 
		                 if (nPixel<0) nPixel=0;  
		                 if (nPixel>255) nPixel=255;  
		                p[3+stride]=(byte)nPixel;  
		               
		               
		               
		               
		                 // Both pointers move one pixel right together, so they stay aligned on
		                 // the same window.
		                 p += 3;  
		                pSrc += 3;  
		     }  
		     p += nOffset;  
		     pSrc += nOffset;  
		    }  
		  }  
		      
		  // Both locks are released and the clone is disposed before returning; b can be drawn
		  // again only once it is unlocked.
		  b.UnlockBits(bmData);  
		  bSrc.UnlockBits(bmSrc);  
		  bSrc.Dispose();
		  
		  return true;  
		}
		
		/// <summary>
		/// Same kernel loop over a 32bppArgb lock, with 4 bytes per pixel; the alpha channel is
		/// filtered as well, so a shadow drawn on a transparent bitmap is softened.
		/// </summary>
		public static unsafe bool Conv3x3Alpha(Bitmap b, ConvMatrix m) {
		  // Avoid divide by zero errors  
		  if (0==m.Factor) return false;  
		  
		  // The clone plays the same part as in Conv3x3: every sum reads pixels that have not been
		  // filtered yet.
		  Bitmap bSrc = (Bitmap)b.Clone();  
		  
		  // GDI+ still lies to us - the return format is BGR, NOT RGB.   
		  BitmapData bmData  = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);     
		  BitmapData bmSrc   = bSrc.LockBits(new Rectangle(0, 0, bSrc.Width, bSrc.Height), ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);  
		  
		  int stride    = bmData.Stride;  
		  int stride2   = stride * 2;  
		  System.IntPtr Scan0    = bmData.Scan0;  
		  System.IntPtr SrcScan0 = bmSrc.Scan0;  
		  
		  unsafe  
		  {  
		    byte * p     = (byte *)(void *)Scan0;  
		    byte * pSrc  = (byte *)(void *)SrcScan0;  
		    
		    // Four bytes per pixel (blue 0, green 1, red 2, alpha 3), so the window's columns
		    // start at 0, 4 and 8 and the centre is written at stride + 4 onward. Since (w - 2) *
		    // 4 + stride + 8 - 4w = stride, nOffset again lands on the start of the next row.
		    int nOffset   = stride + 8 - b.Width * 4;
		    int nWidth    = b.Width - 2;  
		    int nHeight   = b.Height - 2;  
		    
		    int nPixel;  
		    
		    for (int y=0; y < nHeight; ++y) {  
		      for (int x=0; x < nWidth; ++x ) {  
		        nPixel = ( ( ( (pSrc[2]) * m.TopLeft)      + 
		             ( (pSrc[6]) * m.TopMid)     + 
		             ( (pSrc[10]) *m.TopRight)    + 
		             ( (pSrc[2 + stride])* m.MidLeft)    + 
		             ( (pSrc[6 + stride]) * m.Pixel)   + 
		             ( (pSrc[10 + stride]) * m.MidRight)   + 
		             ( (pSrc[2 + stride2]) * m.BottomLeft) + 
		             ( (pSrc[6 + stride2]) * m.BottomMid)   + 
		             ( (pSrc[10 + stride2]) * m.BottomRight)) / m.Factor) + m.Offset;  
		           
		                 if (nPixel<0) nPixel=0;  
		                 if (nPixel>255) nPixel=255;  
		                p[6 + stride]=(byte)nPixel;  
		               
		               
		               nPixel = ( ( ( (pSrc[1]) * m.TopLeft)      + 
		             ( (pSrc[5]) * m.TopMid)     + 
		             ( (pSrc[9]) *m.TopRight)    + 
		             ( (pSrc[1 + stride])* m.MidLeft)    + 
		             ( (pSrc[5 + stride]) * m.Pixel)   + 
		             ( (pSrc[9 + stride]) * m.MidRight)   + 
		             ( (pSrc[1 + stride2]) * m.BottomLeft) + 
		             ( (pSrc[5 + stride2]) * m.BottomMid)   + 
		             ( (pSrc[9 + stride2]) * m.BottomRight)) / m.Factor) + m.Offset;  
		                 
		                 if (nPixel<0) nPixel=0;  
		                 if (nPixel>255) nPixel=255;  
		                p[5+stride]=(byte)nPixel;  
		               
		               
		               nPixel = ( (pSrc[0]  * m.TopLeft)      + 
		             ( (pSrc[4]) * m.TopMid)     + 
		             ( (pSrc[8]) *m.TopRight)    + 
		             ( (pSrc[0 + stride])* m.MidLeft)    + 
		             ( (pSrc[4 + stride]) * m.Pixel)   + 
		             ( (pSrc[8 + stride]) * m.MidRight)   + 
		             ( (pSrc[0 + stride2]) * m.BottomLeft) + 
		             ( (pSrc[4 + stride2]) * m.BottomMid)   + 
		             ( (pSrc[8 + stride2]) * m.BottomRight)) / m.Factor + m.Offset;  
		                 
		                 if (nPixel<0) nPixel=0;  
		                 if (nPixel>255) nPixel=255;  
		                p[4+stride]=(byte)nPixel;  
		               
		               // Alpha channel, from bytes 3, 7 and 11, filtered with the same weights and
		               // Offset as the colours, so a hard transparent edge turns into a gradual
		               // one.
		               nPixel = ( (pSrc[3]  * m.TopLeft)      + 
		             ( (pSrc[7]) * m.TopMid)     + 
		             ( (pSrc[11]) *m.TopRight)    + 
		             ( (pSrc[3 + stride])* m.MidLeft)    + 
		             ( (pSrc[7 + stride]) * m.Pixel)   + 
		             ( (pSrc[11 + stride]) * m.MidRight)   + 
		             ( (pSrc[3 + stride2]) * m.BottomLeft) + 
		             ( (pSrc[7 + stride2]) * m.BottomMid)   + 
		             ( (pSrc[11 + stride2]) * m.BottomRight)) / m.Factor + m.Offset;  
		                 
		                 if (nPixel<0) nPixel=0;  
		                 if (nPixel>255) nPixel=255;  
		                p[7+stride]=(byte)nPixel;  
		               
		               
		               
		               
		                 p += 4;  
		                pSrc += 4;  
		     }  
		     p += nOffset;  
		     pSrc += nOffset;  
		    }  
		  }  
		      
		  b.UnlockBits(bmData);  
		  bSrc.UnlockBits(bmSrc);  
		  bSrc.Dispose();
		  
		  return true;  
		}
		
		// ************************************************************
		// Struct PixelData DataStruct 
		// it holds the RGBA values for one pixel
		// ************************************************************
		
		private struct PixelDataA
		{
		    /// <summary>
		    /// The field order blue, green, red, alpha matches the byte order of a 32-bit GDI+
		    /// pixel in memory, so each struct element reads exactly one pixel; reordering the
		    /// fields would swap channels.
		    /// </summary>
		    public byte Blue;
		    public byte Green;
		    public byte Red;
		    public byte Alpha;
		}
		
		private struct PixelData
		{
		    /// <summary>
		    /// Three-byte BGR layout used with 24bppRgb locks, as in getReSurateImg.
		    /// </summary>
		    public byte Blue;
		    public byte Green;
		    public byte Red;
		}
		
		
		
			
	}
}
