/*
 * Implements a button-like Windows Forms control that paints itself from cached off-screen
 * bitmaps: a glass face in the base or selected colour, a fading hover glow, an optional border,
 * an outlined label, an optional image and a dimming layer when disabled. Property setters and
 * input handlers only mark layers dirty and call redraw(), which sets a flag. The shared timer's
 * Tick then turns that flag into a Refresh, and OnPaint either rebuilds the whole surface through
 * CreateSurface or copies the invalidated rectangle from the cached bmpButton. Tick also follows
 * preference colours, pulses the default highlight and fades the hover glow. Mouse handlers drive
 * pressed state, click forwarding to a parent IoControl and the start of drags through
 * IoGlobalItems.dragItem.
 */
namespace WelroNex.Gui
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Windows.Forms;
    using System.Timers;

    using WelroNex.Gui;
    using WelroNex.Gui.Glass;
    using WelroNex.Gui.Global;
    using WelroNex.Gfx;
    using WelroNex.Gfx.Colors;
    using WelroNex.Gfx.Preferences;
    using WelroNex.Gfx.Utils;

    public class IoControl : UserControl
    {
        /// <summary>
        /// Recomputed from the effective base colour by getOutlineColor each time ColorBase is read
        /// or set; createText uses it as the ring drawn around the white label text.
        /// </summary>
        public Color colorOutline = Color.FromArgb(255, 101, 147, 207);
        /// <summary>
        /// Replaced with a new brush on every createBkg call (pressed font colour or normal font
        /// colour) and disposed at the end of CreateSurface.
        /// </summary>
        public Brush brushLabel;

        /// <summary>
        /// Cached glass face, rebuilt by createBkg only when needRedrawBkg is set or it is null;
        /// CreateSurface draws a clone, so this cached copy stays valid.
        /// </summary>
        public Bitmap bmpBkg;
        /// <summary>
        /// Cached hover glow, rebuilt when needRedrawHover is set, which OnPaint does whenever the
        /// painted size changes.
        /// </summary>
        public Bitmap bmpHover;
        /// <summary>
        /// Label rendered with outline effects; it stays null when textEffects is off or the label
        /// is empty, and the text is then redrawn on every surface build.
        /// </summary>
        private Bitmap bmpText;

        Brush brushWhite = new SolidBrush(Color.FromArgb(255, 255, 255, 255));
        Color colorFont = Color.FromArgb(255, 32, 61, 99);
        Color colorFontSelected = Color.FromArgb(255, 0, 0, 0);

        /// <summary>
        /// Dirty flags: needRedrawBkg makes createBkg rebuild the face, needRedrawText forces a new
        /// label bitmap, needRedrawHover a new glow, and needRefresh makes OnPaint rebuild
        /// bmpButton instead of copying from it.
        /// </summary>
        public bool needRedrawBkg = true;
        bool needRedrawText = true;
        bool needRedrawHover = false;
        bool needRefresh = true;

        public int Index = -1;

        /// <summary>
        /// Pulse for a Default control, stepped by Tick. From 0 it rises by 10 to 230, the first
        /// value above 220; it then falls to 120, the first value below 125, and turns around
        /// again. So it keeps swinging between 120 and 230 and is used as the glow alpha while no
        /// hover is active.
        /// </summary>
        public int aniDefault = 0;
        public int aniDefaultMax = 220;
        public int aniDefaultMin = 125;
        public int aniDefaultSpeed = 10;

        /// <summary>
        /// Hover glow alpha: OnMouseEnter sets it to 255, and after the pointer leaves, Tick lowers
        /// it by 14 per tick. 255 reaches 3 after 18 ticks; the next step gives -11, which is
        /// clamped to 0.
        /// </summary>
        public int aniHover = 0;
        public int aniHoverMax = 255;
        public int aniHoverMin = 0;
        public int aniHoverSpeed = 14;

        /// <summary>
        /// Painting size taken from Width and Height in OnPaint and raised to at least 50 by 10;
        /// wOld and hOld detect size changes between paints.
        /// </summary>
        int w = 10;
        int h = 10;
        int wOld = 10;
        int hOld = 10;

        /// <summary>
        /// selectable gives a pressed look between mouse down and mouse up and lets Space or Enter
        /// raise Click; hoverable turns on the hover glow and the focus border.
        /// </summary>
        public bool selectable = false;
        public bool hoverable = false;
        public bool mouseDown = false;

        public bool animated = true;
        /// <summary>
        /// Chooses between the outlined, shadowed label bitmap and plain ClearType text drawn
        /// straight onto the surface.
        /// </summary>
        public bool textEffects = true;

        private bool overrideBaseColor = false;
        private bool overrideSelectedColor = false;
        /// <summary>
        /// selected is the short pressed state from mouse down to mouse up, while isSelected backs
        /// the persistent Selected property; either one shows ColorSelected.
        /// </summary>
        private bool selected = false;
        private bool focused = false;

        /// <summary>
        /// Reused for every alpha-blended draw: Matrix33 of the colour matrix scales source alpha,
        /// so 255 gives full opacity and 0 gives none.
        /// </summary>
        ImageAttributes ia = new System.Drawing.Imaging.ImageAttributes();
        ColorMatrix cm = new System.Drawing.Imaging.ColorMatrix();
        /// <summary>
        /// Both start true and nothing in this class changes them, so CreateSurface takes the
        /// backlight branch.
        /// </summary>
        bool useManaged = true;
        bool useBacklight = true;

        /// <summary>
        /// Explicit colours; while the matching override flag is off, Tick keeps them equal to the
        /// preference defaults.
        /// </summary>
        Color colorBase;
        Color colorSelected;

        private string groupId = "";
        /// <summary>
        /// Label value that was last drawn; a difference from label makes CreateSurface rebuild the
        /// text bitmap.
        /// </summary>
        string labelOld = "Item";

        bool roundCorners = false;
        /// <summary>
        /// When set, mouse enter, leave, press and click are also forwarded to a parent that is an
        /// IoControl.
        /// </summary>
        bool invokeParent = false;
        
        bool animateText = false;
        bool drawBorder = true;

        public string label = "Item";

        Bitmap image = null;

        bool isDefault = false;
        bool isSelected = false;
        bool editable = false;
        bool dragable = false;
        bool dropable = false;
        object dragData = null;
        Point dragItemLoc = new Point(0, 0);

        Bitmap bmpButton = null;
        /// <summary>
        /// Mouse position at press time; OnMouseMove measures drag distance from it.
        /// </summary>
        int mouseXold;
        int mouseYold;
        /// <summary>
        /// Makes DragRightInvoked fire once per right-button press; OnMouseUp clears it.
        /// </summary>
        bool dragRightInvokedActive = false;

        bool bDrag = false;
        public bool isMouseOver = false;
        /// <summary>
        /// Set by redraw() and consumed by Tick, so any number of redraw calls between ticks add up
        /// to one Refresh.
        /// </summary>
        bool doDraw = false;

        /// <summary>
        /// Direction of the default pulse: true counts up, false counts down.
        /// </summary>
        bool aniDefaultTrigger = true;

        /// <summary>
        /// Last preference background seen; a change found by Tick forces a new background.
        /// </summary>
        Color colorBackground = GaldeRioPreferences.colorControlBkg;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The control subscribes to a shared timer from GaldeRioUtils, which drives animation,
        /// preference polling and deferred redraws through Tick.
        /// </summary>
        public IoControl()
        {
            InitializeComponent();
            // Painting goes through the control's own bitmap and OnPaintBackground does nothing,
            // so the built-in double buffer is left off.
            this.DoubleBuffered = false;
            // Must run before the Tick subscription below, which uses GaldeRioUtils.timer.
            GaldeRioUtils.StartTimer();

            GaldeRioUtils.timer.Tick += new EventHandler(timer_Tick);
            // Queues the first full paint for the first timer tick.
            redraw();
        }

        // DisposaL items -------------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            if (bmpBkg != null) 
            {
                bmpBkg.Dispose();
                bmpBkg = null;
            }

            if (bmpText != null)
            {
                bmpText.Dispose();
                bmpText = null;
            }

            if (bmpButton != null) 
            {
                bmpButton.Dispose();
                bmpButton = null;
            }

            if (bmpHover != null)
            {
                bmpHover.Dispose();
                bmpHover = null;
            }

            if (brushLabel != null) 
            {
                brushLabel.Dispose();
                brushLabel = null;
            }

            if (brushWhite != null) 
            {
                brushWhite.Dispose();
                brushWhite = null;
            }

            if (Tag != null) 
            {
                Tag = null;
            }
            if (dragData != null) 
            {
                dragData = null;
            }
            if (DragData != null) 
            {
                DragData = null;
            }
            if (ia != null) 
            {
                ia.Dispose();
            }
            // The shared timer outlives the control, so without this unsubscription Tick would
            // keep running on a disposed control. Delegates for the same method and target compare
            // equal, so removal works even with a new EventHandler.
            GaldeRioUtils.timer.Tick -= new EventHandler(timer_Tick);

            if (disposing && components != null) 
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // Properties -----------------------------------------------------------------------------

        public bool OverrideBaseColor
        {
            get { return overrideBaseColor; }
            set {
                overrideBaseColor = value;
            }
        }
        public bool OverrideSelectedColor
        {
            get { return overrideSelectedColor; }
            set { overrideSelectedColor = value; }
        }

        public Color ColorBase
        {
            get { 
                if (!overrideBaseColor) 
                { 
                    // The getter has a side effect: reading ColorBase also updates colorOutline to
                    // match the colour it returns.
                    colorOutline = GaldeRioUtils.getOutlineColor(ColorBaseDefault()); 
                    return ColorBaseDefault(); 
                } 
                colorOutline = GaldeRioUtils.getOutlineColor(colorBase);
                return colorBase; 
            
            }
            set {
                // An empty colour turns the override off, so the getter and Tick go back to the
                // preference default; the empty value is still stored.
                if (value.IsEmpty)
                {
                    OverrideBaseColor = false;
                }
                colorBase = value;
                colorOutline = GaldeRioUtils.getOutlineColor(value);
                needRedrawBkg = true;
                redraw();
            }

        }
        public Color ColorSelected
        {
            get
            {
                if (!overrideSelectedColor) { return ColorSelectedDefault(); } return colorSelected;
            }
            set
            {
                if (value.IsEmpty)
                {
                    OverrideSelectedColor = false;
                }
                colorSelected = value;
                needRedrawBkg = true;
                redraw();

            }
        }
        public bool RoundCorners
        {
            get { return roundCorners; }
            // setRegion recomputes the window shape so the corner pixels are cut or restored at
            // once.
            set { roundCorners = value; setRegion(); needRefresh = true; redraw(); }
        }
        public bool InvokeParent
        {
            get { return invokeParent; }
            set { invokeParent = value; needRefresh = true; redraw(); }
        }
        public string GroupId
        {
            get { return groupId; }
            set{ groupId=value; }
        }

        public string Label
        {
            get { return label; }
            set
            {
                label = value;
                needRedrawText = true;
                redraw();
            }
        }
        public bool AnimateText
        {
            get { return animateText; }
            set { animateText = value; }
        }
        public Bitmap Image
        {
            get { return image; }
            set { image = value; redraw(); }
        }

        public bool Default
        {
            get { return isDefault; }
            set { isDefault = value; }
        }
        public bool Selected
        {
            get { return isSelected; }
            // Unlike the short pressed state, this stays until it is set back, and it selects
            // ColorSelected for the face.
            set {isSelected=value; needRedrawBkg = true; redraw();}
        }

        public bool Editable
        {
            get { return editable; }
            set { editable = value; }
        }
        public bool Dragable
        {
            get { return dragable; }
            set { dragable = value; }
        }
        public bool Dropable
        {
            get { return dropable; }
            // AllowDrop lets the OnDrag handlers below receive events; the dropable flag decides
            // whether they act on them.
            set { this.AllowDrop = true; dropable = value; }
        }
        public object DragData
        {
            get { return dragData; }
            set { dragData = value; }
        }


        public bool DrawBorder
        {
            get { return drawBorder; }
            set { drawBorder = value; redraw(); }
        }


        // -------- Default Attributes -------------

        public virtual Color ColorBaseDefault() { return GaldeRioPreferences.colorBase; }
        /// <summary>
        /// Virtual defaults read from GaldeRioPreferences; subclasses override them to get another
        /// palette, and Tick compares these values on every tick.
        /// </summary>
        public virtual Color ColorSelectedDefault() { return GaldeRioPreferences.colorSelected; }


        // BKG Colors
        public virtual Color ColorBkgDefault() { return GaldeRioPreferences.colorBkg; }
        public virtual Color ColorTextDefault() { return GaldeRioPreferences.colorControlFgr; }
        // Texts 
        public virtual System.Drawing.Font FontDefault() { return GaldeRioPreferences.fontDefault; }


        // Create Image -----------------------------------------------------------------------------

        public Bitmap createBkg()
        {
            // Returns the cached face and does not hand over ownership, so callers clone it before
            // disposing.
            if (selected || isSelected)
            {
                // Label brush colour follows the pressed or selected state; the old brush object
                // is replaced without being disposed here.
                brushLabel = new SolidBrush(colorFontSelected);
                // Switching between normal and selected needs needRedrawBkg set, as the Selected
                // setter and mouse handlers do; otherwise the cached face keeps its old colour.
                if (needRedrawBkg || bmpBkg == null)
                {
                    if (bmpBkg != null)
                    {
                        bmpBkg.Dispose();
                    }
                    
                    bmpBkg = BkgCreation(ColorSelected);
                    
                }

            }
            else
            {
                brushLabel = new SolidBrush(colorFont);
                if (needRedrawBkg || bmpBkg == null)
                {
                    if (bmpBkg != null)
                    {
                        bmpBkg.Dispose();
                    }
                    
                    bmpBkg = BkgCreation(ColorBase);
                    
                }
            }
            return bmpBkg;
        }

        public virtual Bitmap HoverCreation()
        {
            // Builds the glow at the current painted size w by h; the result belongs to the
            // caller, which keeps it in bmpHover.
            Bitmap bmp = new Bitmap(w, h, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            Graphics g = Graphics.FromImage(bmp);

            // Fully opaque selected colour lightened by 1.1 in the centre, fading to the same
            // colour with zero alpha at the edge.
            Color bright = Color.FromArgb(255,ColorUtils.recolorL(GaldeRioPreferences.colorSelected,1.1f));
            Color dark = Color.FromArgb(0, GaldeRioPreferences.colorSelected);

              GraphicsPath path = new GraphicsPath();
              // The ellipse is wider and twice as tall as the control, so its centre falls on the
              // bottom edge. For 100 by 26 it spans (-25,0) to (125,52) with its centre at
              // (50,26), making the glow rise from the bottom middle.
              path.AddEllipse(new Rectangle(-(int)(w * 0.25f), 0, (int)(w * 1.5f), h * 2));
 
              PathGradientBrush pthGrBrushM = new PathGradientBrush(path);
              pthGrBrushM.CenterColor = bright;
              pthGrBrushM.SurroundColors = new Color[] { dark };
              g.FillRectangle(pthGrBrushM, new Rectangle(0, 0, w, h));
              // Paints the gradient a second time from row h-2 downward; rows past the bitmap are
              // clipped, so the bottom two rows get the glow twice.
              g.FillRectangle(pthGrBrushM, new Rectangle(0, h-2, w, h-1));
            path.Dispose();
            pthGrBrushM.Dispose();
            g.Dispose();

            return bmp;
        }


        public virtual Bitmap BkgCreation(Color color)
        {
                // The glass face is sized to the clamped painting size, not to Width and Height.
                return GaldeRioUtils.createGlassFace(color, w, h);
        }

        /// <summary>
        /// Left empty so the default erase does not paint under the bitmap, which would flicker
        /// when the surface is copied on top.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            
        }
        
        protected override void OnPaint(PaintEventArgs pe)
        { 
            w = this.Width;
            h = this.Height;

            // Clamping means a control smaller than 50 by 10 still builds a surface of that size,
            // which is cropped on screen.
            if (w < 50) { w = 50; }
            if (h < 10) { h = 10; }
            
            // A size change makes the cached face and glow wrong, so both are marked for rebuild
            // before any surface is built.
            if(w != wOld || h != hOld)
            {
                 wOld =w;
                 hOld =h;
                 needRedrawBkg = true;
                 needRedrawHover = true;
            }

            // A full rebuild draws the whole new surface; otherwise only the invalidated clip
            // rectangle is copied from the cached surface, with the same rectangle used as source
            // and destination.
            if (needRefresh || bmpButton == null)
            {
                if (bmpButton!=null) { bmpButton.Dispose(); }
                bmpButton = CreateSurface();
                pe.Graphics.DrawImage(bmpButton, 0, 0);
            }
            else
            {
                pe.Graphics.DrawImage(bmpButton, pe.ClipRectangle, pe.ClipRectangle, GraphicsUnit.Pixel);
            } 

                // Cleared after painting. A rebuild started by Tick always has needRefresh set, so
                // these flags have already been acted on.
                needRedrawBkg = false;
                needRedrawText = false;
                needRefresh = false;
        }

        public virtual void DrawAfterClear(Graphics g) { }
        /// <summary>
        /// Subclass hooks: CreateSurface calls DrawAfterBkg after the face and glow layers, and
        /// DrawAfterText after the label, before the image and the disabled overlay.
        /// </summary>
        public virtual void DrawAfterBkg(Graphics g) { }
        public virtual void DrawAfterText(Graphics g) { }
 
        public virtual Bitmap CreateSurface()
        {
            Bitmap bmp = new Bitmap(w, h, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            Graphics g = Graphics.FromImage(bmp);
            // Backlight branch: the face is drawn opaque at (0,0), and the hover glow is blended
            // over it with a variable alpha.
            if (useBacklight)
            {

                Bitmap bmpBkg =(Bitmap)createBkg().Clone();

                    //Backlight Background
                    g.DrawImage(bmpBkg, 0, 0);
                    bmpBkg.Dispose();

                
                float a = aniHover;

                    // Hover Animation
                    if (a > 2 || isDefault)
                    {
                        if (aniHover != aniHoverMin)
                        {
                            cm.Matrix33 = a / 255.0f;
                        }
                        else
                        {
                            cm.Matrix33 = aniDefault / 255.0f;
                        }
                        ia.SetColorMatrix(cm);
                        Rectangle border = new Rectangle(0, 0, w,h);
                     
                        
                        if(needRedrawHover)
                        {
                            // Rebuilt here and not in OnPaint because the glow is only needed when
                            // it will be drawn.
                            if (bmpHover != null) { bmpHover.Dispose(); }
                            bmpHover = HoverCreation();
                            needRedrawHover = false;
                        }
                        
                        if(bmpHover==null)
                        {
                            bmpHover = HoverCreation();
                        }
                        
                        g.DrawImage(bmpHover, border, 0, 0, (float)w, (float)h, GraphicsUnit.Pixel, ia);
                    }
            }
            else
            {
                // Non-backlight branch: the whole face is drawn with the hover or pulse alpha on a
                // form-coloured background, offset one pixel right and down.
                g.Clear(GaldeRioPreferences.colorFormBkg);

                Bitmap bmpBkg =(Bitmap)createBkg().Clone();
                if (bmpBkg == null) { return bmp; }

                if (useManaged)
                {
                    if (aniHover != aniHoverMin)
                    {
                        cm.Matrix33 = aniHover / 255.0f;
                    }
                    else
                    {
                        cm.Matrix33 = aniDefault / 255.0f;
                    }
                    ia.SetColorMatrix(cm);
                    Rectangle border = new Rectangle(1, 1, w, h);
                    g.DrawImage(bmpBkg, border, 0, 0, (float)w, (float)h, GraphicsUnit.Pixel, ia);
                }
                else if (aniHover != aniHoverMin) g.DrawImage(GaldeRioUtils.getAlphaImg(bmpBkg, (byte)aniHover), 1, 1);
                else g.DrawImage(GaldeRioUtils.getAlphaImg(bmpBkg, (byte)aniDefault), 1, 1);
                
                bmpBkg.Dispose();
            }

            DrawAfterBkg(g);

            // Post effect smooths the background and glow before border and text are added, so
            // those stay sharp.
            if (GaldeRioPreferences.usePostEffect)
            {
                GaldeRioUtils.Smooth(bmp, 2);
            }

            if (drawBorder)
            {
                Pen brushBorder;
                if (focused)
                {
                    // A focused control gets a border in the selected colour; otherwise the border
                    // is the explicit base colour darkened to 0.7 at alpha 200.
                    brushBorder = new Pen(ColorSelected, 1);
                }
                else
                {
                    brushBorder = new Pen(Color.FromArgb(200, ColorUtils.recolorL(colorBase, 0.7f)), 1);
                }

                if (roundCorners)
                {
                    // Puts faint single pixels just inside each corner; together with the region
                    // from setRegion, which removes the outer corner pixels, this softens the
                    // corner step.
                    Brush bb = new SolidBrush(Color.FromArgb(100, brushBorder.Color));
                    g.FillRectangle(bb, 1, 1, 1, 1);
                    g.FillRectangle(bb, this.Width - 2, 1, 1, 1);
                    g.FillRectangle(bb, 1, this.Height - 2, 1, 1);
                    g.FillRectangle(bb, this.Width - 2, this.Height - 2, 1, 1);
                    bb.Dispose();
                }

                g.DrawRectangle(brushBorder, 0, 0, this.Width - 1, this.Height - 1);

                brushBorder.Dispose();
            }

            g.CompositingQuality = CompositingQuality.GammaCorrected;

            // The label != labelOld check catches a label assigned straight to the public field,
            // since that skips the Label setter.
            if (needRedrawText || bmpText == null || label != labelOld)
            {
                if (bmpText != null) { bmpText.Dispose(); }
                
                // With textEffects off, createText draws straight into g and returns null, so the
                // text is drawn again on every rebuild.
                bmpText = createText(g);
            }

            if (bmpText != null)
            {
                if (animateText)
                {
                    PointF textPos = (PointF)LabelPosition(bmpText.Width, bmpText.Height);
                    // The text grows with the hover level: at aniHover 255 and minimum 0, diff is
                    // 255/30 = 8.5, so the label is stretched 8.5 pixels wider and taller and
                    // moved 4.25 up and left to stay centred.
                    float diff = aniHover - aniHoverMin;
                    if (diff != 0) diff /= 30;
                    textPos.X = textPos.X - diff / 2;
                    textPos.Y = textPos.Y - diff / 2;

                    float tmpW = bmpText.Width + diff;
                    float tmpH = bmpText.Height + diff;
                    // While pressed, the label moves one pixel right and down, which gives the
                    // press feedback.
                    g.DrawImage(bmpText, selected ? textPos.X + 1 : textPos.X, selected ? textPos.Y + 1 : textPos.Y, tmpW, tmpH);
                }
                else
                {
                    Point textPos = LabelPosition(bmpText.Width, bmpText.Height);
                    g.DrawImage(bmpText, selected ? textPos.X + 1 : textPos.X, selected ? textPos.Y + 1 : textPos.Y);
                    
                }
            }
            DrawAfterText(g);
            GaldeRioUtils.setToBestQuality(ref g);

            if (image != null) 
            {
                // The image is drawn as a square of Height - 4, at least 2, inset 2 pixels;
                // LabelPosition reserves a Height-wide strip on the left for it.
                int imgh = Height - 4;
                if(imgh<2){ imgh =2;}
                g.DrawImage(image, 2, 2, imgh, imgh); }

            // A label assigned straight to the public field bypasses the Label setter. The text
            // above is rebuilt while it differs from labelOld, which follows it here.
            if(label!=labelOld)
            {
                needRedrawText = true;
                labelOld = label;
            }
            
        
            g.SmoothingMode = SmoothingMode.None;
            g.CompositingQuality = CompositingQuality.AssumeLinear;
          g.InterpolationMode = InterpolationMode.NearestNeighbor;

          // A disabled control is covered with the form background at alpha 100, last, so it dims
          // all other layers.
          if (!Enabled)
          {
              using (SolidBrush dim = new SolidBrush(Color.FromArgb(100, GaldeRioPreferences.colorFormBkg)))
                  g.FillRectangle(dim, 0,0,Width,Height);
          }
              g.Dispose();
              // Disposes the brush that createBkg made earlier in this build, so each build
              // creates and frees its own brush.
              brushLabel.Dispose();
            return bmp;
        }

        private Bitmap createText(Graphics g1)
        {
          // An empty label produces nothing and returns null.
          if(label.Length>0)
          {
            
            SizeF size = g1.MeasureString(label, FontDefault());
            
	        // Zero measurements are raised to 1 so the bitmap below is never zero-sized.
	        if(size.Width == 0){size.Width = 1;}
            if (size.Height == 0) { size.Height = 1; }
	        
            int posX = 2;
            int posY = 3;
            
            // Effect
            
      
                if (textEffects)
                {
                    // Two extra pixels of width and four of height make room for the one-pixel
                    // outline offsets around the text drawn at (1,2) and (2,3).
                    Bitmap objBitmap = new Bitmap((int)size.Width + 2, (int)size.Height + 4, PixelFormat.Format32bppArgb);
                    Graphics g = Graphics.FromImage(objBitmap);
                    GaldeRioUtils.setToBestQuality(ref g);

                    SolidBrush shadowBrush = new SolidBrush(Color.FromArgb(220, 000, 000, 000));
                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                    // Black text at the four one-pixel offsets around (2,3) makes a shadow, which
                    // Smooth then blurs; the outline and white text follow at (1,2), so the shadow
                    // sits one pixel down and right of them.
                    g.DrawString(label, FontDefault(), shadowBrush, posX - 1, posY);
                    g.DrawString(label, FontDefault(), shadowBrush, posX, posY - 1);
                    g.DrawString(label, FontDefault(), shadowBrush, posX + 1, posY);
                    g.DrawString(label, FontDefault(), shadowBrush, posX, posY + 1);
                    GaldeRioUtils.Smooth(objBitmap, 0, true);

                    posX = 1;
                    posY = 2;

                    shadowBrush.Dispose();
                    shadowBrush = new SolidBrush(colorOutline);
                    g.DrawString(label, FontDefault(), shadowBrush, posX - 1, posY);
                    g.DrawString(label, FontDefault(), shadowBrush, posX, posY - 1);
                    g.DrawString(label, FontDefault(), shadowBrush, posX + 1, posY);
                    g.DrawString(label, FontDefault(), shadowBrush, posX, posY + 1);
                    

                    // White fill goes last, on top of the outline ring drawn in colorOutline.
                    g.DrawString(label, FontDefault(), brushWhite, posX, posY);

                    shadowBrush.Dispose();
                    g.Dispose();
                    return objBitmap;
                }
                else
                {
                    g1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                     Brush blackBrush = new SolidBrush(ColorTextDefault());
                    // Without effects, the text is placed in the surface right away, one pixel
                    // lower than the centred position and offset further while pressed.
                    Point textPos = LabelPosition((int)size.Width, (int)size.Height);
                    textPos.Y += 1;
                    g1.DrawString(label, FontDefault(), blackBrush, selected ? textPos.X + 1 : textPos.X, selected ? textPos.Y + 1 : textPos.Y);
                    blackBrush.Dispose();
                    return null;
                }
               
            }
            return null;
        }

        public virtual Point LabelPosition(int width, int height)
        {
            int w1 = 0;
            if (image != null) { w1 = this.Height; }
            // Centres the text in the space to the right of the image strip. With w 120, h 26, an
            // image and 40 by 14 text: w1 = 26, xPos = 94/2 - 20 + 26 = 53, yPos = 13 - 7 = 6.
            int xPos = (w - w1) / 2 - width / 2 + w1;
            int yPos = h/2 -height/2;
            
            return new Point(xPos, yPos);
        }

        public virtual Point ImagePosition()
        {
            // Fixed 2-pixel inset, the same offset CreateSurface uses for the image.
            return new Point(2, 2);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (invokeParent)
            {
                // Clears the parent's hover right away so only the pressed child shows a glow.
                IoControl par = this.Parent as IoControl;
                if (par != null) 
                { 
                    par.isMouseOver = false;
                    par.aniHover = par.aniHoverMin;
                }
            }

            focused = true;
            Focus();
            // Stored so OnMouseMove can tell when the pointer has moved past the drag threshold.
            mouseXold = e.X;
            mouseYold = e.Y;
            mouseDown = true;
            
            // Pressed look lasts until OnMouseUp clears selected again.
            if (selectable)
            {
                selected = true;
                needRedrawBkg = true;
                redraw();
            }
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Empty so the base class does not raise Click by itself; OnMouseUp raises it only when
        /// the button is released inside the control.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            
        }

        protected override void OnDoubleClick(EventArgs e)
        {

            if (editable)
            {
                Console.WriteLine("DOUBLECLICK");
                Controls.Add(new TextBox());
            }
            base.OnDoubleClick(e);
        }

        


        //----- Handler events ---------

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            // The bounds test is strict, so a release on column 0 or row 0 does not count as a
            // click.
            if (e.X > 0 && e.X < Width && e.Y >0 && e.Y <Height)
            {
                base.OnClick(e);
                if (invokeParent)
                {
                    IoControl par = this.Parent as IoControl;
                    if (par != null) 
                    {
                        // After this control's own Click, the parent IoControl raises its Click
                        // too.
                        par.performClick();
                    }
                }
            }

            if(hoverable)
            {
                isMouseOver = false;
            }
            mouseDown = false;
            dragRightInvokedActive = false;

            if (selectable)
            {
                selected = false;
                needRedrawBkg = true;
                redraw();
            }
        }

        /// <summary>
        /// Raise Click on this control from outside; the overload without arguments passes null as
        /// the event args, so handlers must not rely on them.
        /// </summary>
        public void performClick(EventArgs e)
        {
            base.OnClick(e);
        }
        public void performClick()
        {
            base.OnClick(null);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            // Focus from the keyboard or from code only turns on the focus border for hoverable
            // controls, while OnMouseDown sets focused in every case; losing focus always clears
            // it.
            if (hoverable)
            {
                focused = true;
                redraw();
            }
            base.OnGotFocus(e);
        }
        protected override void OnLostFocus(EventArgs e)
        {
            focused = false;
                redraw();

            base.OnLostFocus(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);

            if (invokeParent)
            {
                IoControl par = this.Parent as IoControl;
                if (par != null) 
                { 
                    // Forwards enter and leave so a parent IoControl can keep its hover glow while
                    // the pointer is over this child.
                    par.OnMouseEnter(e); 
                }
            }
            

            if (hoverable)
            {
                isMouseOver = true;
                // The glow jumps straight to full strength; only the fade-out is animated, in
                // Tick.
                aniHover = aniHoverMax;
            }
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            if (invokeParent)
            {
                IoControl par = this.Parent as IoControl;
                if (par != null) 
                {                                
                    par.OnMouseLeave(e); 
                }
            }
            
            if (hoverable)
            {
                isMouseOver = false;
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            
            // Space or Enter (character 13) acts as a click, but only for an enabled, selectable
            // control.
            if (e.KeyChar == ' ' || e.KeyChar == 13)
            {
                if (Enabled && selectable)
                {
                    performClick();
                }
            }
        }


        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragable && e.Button == MouseButtons.Left)
            {
                // A drag starts once the pointer moves more than dragSensitive pixels along either
                // axis from the press point. With a sensitivity of 4 and a press at x = 10, a move
                // to x = 15 passes because 10 < 15 - 4.
                if ((mouseXold > e.X + GaldeRioPreferences.dragSensitive) || (mouseXold < e.X - GaldeRioPreferences.dragSensitive) || (mouseYold > e.Y + GaldeRioPreferences.dragSensitive) || (mouseYold < e.Y - GaldeRioPreferences.dragSensitive))
                {
                    Console.WriteLine("drag begin: ");
                    IoGlobalItems.dragItem = new IoDragItem();
                    IoGlobalItems.dragItem.linkControl = this;
                    IoGlobalItems.dragItem.Location = Control.MousePosition;
                    IoGlobalItems.dragItem.Show();
                    IoGlobalItems.dragItem.TopMost = true;
                    IoGlobalItems.dragItem.Height = Height;
                    IoGlobalItems.dragItem.Width = Width;

                    // The floating drag item shows a snapshot of this control, taken with
                    // DrawToBitmap at full size.
                    Bitmap backbuff = new Bitmap(Width, Height);
                    DrawToBitmap(backbuff, new Rectangle(0, 0, Width, Height));
                    IoGlobalItems.dragItem.BackgroundImage = backbuff;
                    
                        DragObjAssign();
                }
            }
            // A right-button drag past the same threshold calls DragRightInvoked once per press
            // and opens no drag window.
            if (dragable && e.Button == MouseButtons.Right && !dragRightInvokedActive)
            {
                if ((mouseXold > e.X + GaldeRioPreferences.dragSensitive) || (mouseXold < e.X - GaldeRioPreferences.dragSensitive) || (mouseYold > e.Y + GaldeRioPreferences.dragSensitive) || (mouseYold < e.Y - GaldeRioPreferences.dragSensitive))
                {
                    dragRightInvokedActive = true;
                    DragRightInvoked();
                }
            }
        }
        public virtual void DragObjAssign()
        {
            // Wraps DragData in a DragObj and passes it to the global drag item; subclasses can
            // override this to send a different payload.
            IoGlobalItems.dragItem.doDrag(new DragObj(DragData));
        }
        public virtual void DragRightInvoked() { } 


        protected override void OnResize(EventArgs e)
        {
            // Marks every cached layer dirty and repaints at once through Refresh, without waiting
            // for the timer.
            needRedrawBkg = true;
            needRedrawText = true;
            needRefresh = true;
            
            setRegion();
            Refresh();
            base.OnResize(e);
        }

        private void setRegion()
        {
            if (roundCorners)
            {
                //Make the region
                 GraphicsPath path = new GraphicsPath(FillMode.Winding);
                 // The union of a rectangle one pixel narrower and one one pixel shorter leaves
                 // out only the four corner pixels. At 120 by 26, (0,0) lies in neither
                 // (1,0,118,26) nor (0,1,120,24).
                 path.AddRectangle(new Rectangle(1, 0, Width - 2, Height));
                 path.AddRectangle(new Rectangle(0, 1, Width, Height - 2));
                 Region = new Region(path);
                 path.Dispose();
            }
            else
            {
                Region = new Region(new Rectangle(0, 0, Width, Height));
            }
        }
        protected override void OnDragDrop(System.Windows.Forms.DragEventArgs drgevent)
        {
            if (dropable)
            {
                // Only drops that carry a DragObj are handled; any other data is passed straight
                // to the base handler.
                if (drgevent.Data.GetDataPresent(typeof(DragObj)))
                {

                    bDrag = false;
                    DragObj ioObj = (DragObj)drgevent.Data.GetData(typeof(DragObj));
                }

            }
            base.OnDragDrop(drgevent);
        }

        protected override void OnDragEnter(DragEventArgs drgevent)
        {
            if (dropable)
            {
                if (drgevent.Data.GetDataPresent(typeof(DragObj)))
                {
                    // Move is the only effect offered, and only for DragObj data, so other data is
                    // refused by the drop cursor.
                    drgevent.Effect = DragDropEffects.Move;
                    
                    bDrag = true;
                }
            }
            base.OnDragEnter(drgevent);
        }

        protected override void OnDragLeave(EventArgs e)
        {
            if (dropable)
            {
                bDrag = false;
                // Tells the shared drag item that the pointer has left this target.
                IoGlobalItems.dragItem.dragAction(DragActionState.None, "--");
            }
            base.OnDragLeave(e);
        }

        protected override void OnDragOver(DragEventArgs drgevent)
        {
            if (dropable)
            {
                if (drgevent.Data.GetDataPresent(typeof(DragObj)))
                {
                    // Stores the pointer position in client coordinates and reports movement to
                    // the shared drag item on each drag-over event.
                    dragItemLoc = this.PointToClient(new Point(drgevent.X, drgevent.Y));
                    IoGlobalItems.dragItem.dragAction(DragActionState.Move, "---");
                }
            }
            base.OnDragOver(drgevent);
        }





        public void redraw()
        {
            // Only sets a flag; the repaint happens on the next timer Tick, so calling this often
            // is cheap.
            doDraw = true;
        }

        public virtual void Tick()
        {
            // Preference polling comes first, so a colour change made through the setters is
            // flushed by the doDraw check at the end of the same tick.
            if (colorBackground != GaldeRioPreferences.colorControlBkg)
            {
                colorBackground = GaldeRioPreferences.colorControlBkg;
                needRedrawBkg = true;
                redraw();
            }

            if (overrideBaseColor != true)
            {
                if (ColorBaseDefault() != colorBase)
                {
                    // Goes through the property setter so colorOutline, needRedrawBkg and redraw()
                    // follow the new default.
                    ColorBase = ColorBaseDefault();
                }
            }

            if (overrideSelectedColor != true)
            {
                if (ColorSelectedDefault() != colorSelected)
                {
                    ColorSelected = ColorSelectedDefault();
                }
            }


            if (isDefault)
            {
                
                // Bounds are checked before stepping, so the pulse goes one step past each limit
                // before turning, which gives the 120 to 230 swing.
                if (aniDefault > aniDefaultMax) { aniDefaultTrigger = false; }
                if (aniDefault < aniDefaultMin) { aniDefaultTrigger = true; }
                if (aniDefaultTrigger) { aniDefault = aniDefault + aniDefaultSpeed; }
                else { aniDefault = aniDefault - aniDefaultSpeed; }



                redraw();

            }

            if (aniHover > aniHoverMin)
            {
                // The fade is held while the pointer is still over a hoverable control, so the
                // glow stays at full strength until the pointer leaves.
                if (isMouseOver == false)
                {
                    aniHover = aniHover - aniHoverSpeed;
                }
                if (aniHover < aniHoverMin) { aniHover = aniHoverMin; }
                redraw();
            }
            
            if(doDraw)
            {
                // Cleared before Refresh so redraw calls made during painting queue one more
                // repaint for the next tick.
                doDraw = false;
                needRefresh = true;
                // needRefresh makes OnPaint rebuild the whole surface, and Refresh paints at once.
                Refresh(); 
            }
        }

        void timer_Tick(object sender, EventArgs e)
        {
            // Adapts the shared timer event to the virtual Tick, which subclasses can extend.
            Tick();
        }

        void sysTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            Tick();
        }
        /// <summary>
        /// Sets font-based autoscaling and a default size of 120 by 26.
        /// </summary>
        private void InitializeComponent()
        {
            base.SuspendLayout();
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.Name = "IoControl";
            base.Size = new Size(120, 26);
            base.ResumeLayout(false);
        }
       
    }

}
