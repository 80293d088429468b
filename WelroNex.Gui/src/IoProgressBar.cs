/*
 * A horizontal value bar that can also act as a track bar with a draggable picker. Value holds the
 * clamped target in range units, while valueCur is a pixel offset from the inner left border. Tick
 * eases valueCur toward calculateValueToPos(Value) and redraws, and DrawAfterBkg paints from
 * valueCur, so the bar trails the value briefly. Mouse presses and drags map the pointer x through
 * calculatePosToValue into Value, which raises OnDataChanged. With ShowRuler, 8 px at the bottom
 * hold tick marks laid out by howManyLines, drawLines and calcTextAlign, and IoSlider adds only
 * its own designer size.
 */
using System;

using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WelroNex.Animation;
using WelroNex.Animation.Utils;
using WelroNex.Gfx.Utils;
using WelroNex.Gfx.Preferences;
using WelroNex.Gfx.Icons;

namespace WelroNex.Gui
{
    public partial class IoProgressBar : IoControl
    {
        private float minimum;
        private float valueTo = 10;
        /// <summary>
        /// Not a value but a pixel offset from the inner left border, eased toward the target by
        /// Tick, so its starting 10 means 10 px.
        /// </summary>
        private float valueCur = 10;
        private float maximum = 100;
        /// <summary>
        /// Outer frame inset in pixels; borderIn insets the inner area that valueCur and the ruler
        /// ticks are measured across.
        /// </summary>
        private int borderOut = 2;
        private int borderIn = 3;

        private bool showRuler;
        private bool showLabel;

        private bool snap;
        private bool trackBar;
        private bool overrideTrackPickerColor;
        private Color colorTrackPicker;
        private Color[] colorTrackBar;

        private LABELDISPLAY labelDisplay;
        private String[] labelStrings;

        public float Value
        {
            get
            {
                return valueTo;
            }
            set
            {
                bool hasChanged = false;
                if (value > maximum)
                    value = maximum;
                if (value < minimum)
                    value = minimum;

                if (valueTo != value)
                    hasChanged = true;

                valueTo = value;
                // The change test compares the clamped value. The event is raised with null event
                // args.
                if (hasChanged && OnDataChanged != null)
                    OnDataChanged(this, null);

            }
        }

        public float Minimum
        {
            get
            {
                return minimum;
            }
            set
            {
                // Raising the maximum through its property first keeps maximum above minimum: with
                // range 0..100, setting 150 gives 150..151.
                if (value >= maximum)
                {
                    Maximum = value + 1;
                    minimum = value;
                }
                else
                    minimum = value;

            }
        }
        public float Maximum
        {
            get
            {
                return maximum;
            }
            set
            {
                // Mirrors Minimum: with range 0..100, setting -5 moves Minimum to -6, giving
                // -6..-5.
                if (value <= minimum)
                {
                    Minimum = value - 1;
                    maximum = value;
                }
                else
                    maximum = value;

            }
        }

        public bool ShowRuler
        {
            set
            {
                showRuler = value;
                redraw();
            }
            get
            {
                return showRuler;
            }
        }
        public bool ShowLabel
        {
            set
            {
                showLabel = value;
                redraw();
            }
            get
            {
                return showLabel;
            }
        }

        public bool Snap
        {
            set
            {
                snap = value;
                redraw();
            }
            get
            {
                return snap;
            }
        }
        public bool TrackBar
        {
            set
            {
                trackBar = value;
                redraw();
            }
            get
            {
                return trackBar;
            }
        }
        public bool OverrideTrackPickerColor
        {
            set
            {
                overrideTrackPickerColor = value;
                redraw();
            }
            get
            {
                return overrideTrackPickerColor;
            }
        }

        public Color ColorTrackPicker
        {
            set
            {
                colorTrackPicker = value;
                // The picker colour is only used while the override is on, so other changes need
                // no repaint.
                if (overrideTrackPickerColor)
                    redraw();
            }
            get
            {
                return colorTrackPicker;
            }
        }

        public Color[] ColorTrackBar
        {
            set
            {
                colorTrackBar = value;
                redraw();
            }
            get
            {
                return colorTrackBar;
            }
        }

        public LABELDISPLAY LabelDisplay
        {
            set
            {
                labelDisplay = value;
                redraw();
            }
            get
            {
                return labelDisplay;
            }
        }

        public String[] LabelStrings
        {
            set
            {
                labelStrings = value;
                redraw();
            }
            get
            {
                return labelStrings;
            }
        }

        #region event handlers

        public event EventHandler OnDataChanged;

        #endregion

        public IoProgressBar()
        {
            hoverable = true;
            Label = "";
            InitializeComponent();
            hoverable = true;
            Label = "";
        }
        public override void DrawAfterBkg(Graphics g)
        {
            base.DrawAfterBkg(g);

            SolidBrush brushShadow = new SolidBrush(Color.FromArgb(100, 0, 0, 0));
            Pen penShadow = new Pen(brushShadow);
            SolidBrush brushOutline = new SolidBrush(colorOutline);
            Pen penOutline = new Pen(brushOutline);
            Rectangle rBorderOut;
            Rectangle rBorderIn;
            // The ruler takes 8 px off the bottom: at 150 by 26, the outer frame is 2,2,146,14 and
            // the inner area 3,3,144,12, against heights 22 and 20 without it.
            if (showRuler)
            {
                rBorderOut = new Rectangle(borderOut, borderOut, Width - borderOut * 2, Height - borderOut * 2 - 8);
                rBorderIn = new Rectangle(borderIn, borderIn, Width - borderIn * 2, Height - borderIn * 2 - 8);
            }
            else
            {
                rBorderOut = new Rectangle(borderOut, borderOut, Width - borderOut * 2, Height - borderOut * 2);
                rBorderIn = new Rectangle(borderIn, borderIn, Width - borderIn * 2, Height - borderIn * 2);
            }

            // Draw Progressbar Background
            if (trackBar)
            {
                // Fewer than two colours can't form a gradient, so a plain 3 px line in the
                // control background colour is drawn, centred vertically across the inner width.
                if (ColorTrackBar == null || ColorTrackBar.Length < 2)
                {
                    SolidBrush brushTrackCenter = new SolidBrush(GaldeRioPreferences.colorControlBkg);
                    g.FillRectangle(brushTrackCenter, rBorderIn.X, (Height - 3) / 2, rBorderIn.Width, 3);
                    brushTrackCenter.Dispose();
                }
                else
                {
                    for (int i = 0; i < ColorTrackBar.Length - 1; i++)
                    {
                        // Integer division: a width of 150 with three colours gives two 75 px
                        // segments. The brush is defined at x 0 but tiles, so each segment drawn
                        // at 75 times i still runs from colour i to colour i+1.
                        float width = Width / (ColorTrackBar.Length - 1);
                        RectangleF rTrackBar = new RectangleF(new PointF(0, 0), new SizeF(width, 3));
                        LinearGradientBrush brushTrackBar = new LinearGradientBrush(rTrackBar, ColorTrackBar[i], ColorTrackBar[i + 1], LinearGradientMode.Horizontal);

                        g.FillRectangle(brushTrackBar, rTrackBar.Width * i, (Height - 3f) / 2f, rTrackBar.Width, 3);
                        brushTrackBar.Dispose();
                    }
                }
            }
            else
            {
                g.FillRectangle(brushShadow, rBorderOut);
                g.DrawRectangle(penOutline, rBorderOut);
            }


            // Draw Progress
            // The track bar picker is drawn at every value, the lowest included.
            if (((int)valueCur > 0 || trackBar) && rBorderIn.Height > 3)
                if (trackBar)
                {
                    // Nothing is drawn while the inner area is 3 px or less tall, which with the
                    // ruler means a control height of 17 or less. The picker is a 6 px wide,
                    // full-height glass face whose left edge sits 3 px before valueCur, so it
                    // centres on the position.
                    Bitmap gface = overrideTrackPickerColor ? GaldeRioUtils.createGlassFace(ColorTrackPicker, 6, Height) : GaldeRioUtils.createGlassFace(ColorSelected, 6, Height);
                    g.DrawImageUnscaled(gface, rBorderIn.Location.X + (int)valueCur - 3, 0);

                    Pen pOutline = new Pen(ColorBase);
                    g.DrawRectangle(pOutline, rBorderIn.Location.X + (int)valueCur - 3, 0, 6, Height);
                    pOutline.Dispose();
                    gface.Dispose();
                }
                else
                {
                    // The fill is valueCur pixels wide, so halfway across a 144 px inner area it
                    // is 72 px; the check above skips fills under 1 px.
                    Bitmap gface = GaldeRioUtils.createGlassFace(ColorSelected, (int)valueCur, rBorderIn.Height);
                    g.DrawImageUnscaled(gface, rBorderIn.Location);
                    gface.Dispose();
                }

            // Only outside track mode is the inner area outlined. The label set next reads, for
            // range 0..200 and value 50, "50.00 / 25.00%".
            if (!trackBar)
                g.DrawRectangle(penShadow, rBorderIn);

            // Draw Label
            if (showLabel)
                label = Value.ToString("F2") + " / " + ((float)((Value - Minimum) / (Maximum - Minimum) * 100)).ToString("F2") + "%";
            else
                label = "";


            //draw ruler

            if (showRuler)
            {
                SolidBrush brushLine = new SolidBrush(Color.FromArgb(180, 255, 255, 255));
                Pen penLine = new Pen(Color.FromArgb(180, 255, 255, 255));
                g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

                // TEXT mode places one tick per LabelStrings entry; a null array fails inside
                // drawLines, where the exception is swallowed and nothing is drawn.
                if (LabelDisplay == LABELDISPLAY.TEXT)
                    drawLines(LabelStrings, rBorderIn, brushLine, penLine, g);

                if (LabelDisplay == LABELDISPLAY.NUMBER)
                {
                    // The tick count depends on the text width of the formatted maximum.
                    int linecount = 0;
                    if (LabelDisplay == LABELDISPLAY.TEXT)
                        linecount = LabelStrings.Length;
                    else
                        if (LabelDisplay == LABELDISPLAY.NUMBER)
                            linecount = howManyLines(g.MeasureString(maximum.ToString("F2"), GaldeRioPreferences.fontSliderLabel).Width);

                    float[] lines = new float[linecount];
                    for (int i = 0; i < linecount; i++)
                    {
                        // Values are spaced evenly, so 5 lines over 0..100 give 0, 25, 50, 75 and
                        // 100; Math.Max stops a single line from dividing by zero and leaves it at
                        // the minimum.
                        lines[i] = minimum + (maximum - minimum) / Math.Max(1, linecount - 1) * i;
                    }
                    drawLines(lines, rBorderIn, brushLine, penLine, g);
                }
                penLine.Dispose();
                brushLine.Dispose();
            }
            brushOutline.Dispose();
            penOutline.Dispose();
            brushShadow.Dispose();
            penShadow.Dispose();


        }
        public void drawLines(float[] lines, Rectangle rBorderIn, SolidBrush b, Pen p, Graphics g)
        {
            String[] line = new string[lines.Length];
            for (int i = 0; i < lines.Length; i++)
            {
                line[i] = lines[i].ToString("F2");
            }
            drawLines(line, rBorderIn, b, p, g);
        }

        public void drawLines(String[] lines, Rectangle rBorderIn, SolidBrush b, Pen p, Graphics g)
        {
            // Toggled before each tick, so ticks 0, 2, 4 and so on rise 2 px into the inner area
            // while odd ones are 1 px stubs; howManyLines keeps the count odd, so the first and
            // last ticks are both long.
            bool indentation = false;
            try
            {
                for (int i = 0; i < lines.Length; i++)
                {
                    // With Width 150 and five labels, ticks fall at x 3, 39, 75, 111 and 147.
                    String line = lines[i];
                    SizeF textSize = g.MeasureString(line, GaldeRioPreferences.fontSliderLabel);
                    // Reused as the label's top y, just below the inner area: 15 for a 150 by 26
                    // control with the ruler.
                    textSize.Height = rBorderIn.Height + 3;
                    // Ticks span the inner width that values are mapped to.
                    float x = ((Width - borderIn * 2) * ((float)i / Math.Max(1, lines.Length - 1)) + borderIn);
                    indentation = (indentation == true) ? false : true;
                    g.DrawString(line, GaldeRioPreferences.fontSliderLabel, b, x + calcTextAlign(i, lines, textSize.Width), textSize.Height);

                    if (Height > 3)
                        if (x > 0)
                            g.DrawLine(p, x, (int)(indentation == true ? textSize.Height - 2 : textSize.Height), x, textSize.Height + 1);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The first label starts at its tick, the last ends at its tick on the inner right border,
        /// and the rest are centred on their ticks.
        /// </summary>
        private float calcTextAlign(int i, String[] lines, float w)
        {
            if (i == 0)
                return 0;
            if (i == lines.Length - 1)
                return w * -1;
            return (w / 2) * -1;
        }

        public int howManyLines(float width)
        {
            // Fits labels plus a 5 px gap into the inner width, then forces an odd count: with 144
            // px and 34 px labels, floor(144/39) = 3 stays 3, while 4 would become 3. A zero fit
            // becomes -1 and is raised back to 0.
            double ret = Math.Floor((double)((Width - (2d * borderIn)) / (width + 5)));

            if (ret % 2 == 0)
                ret = ret - 1;
            if (ret < 0)
                ret = 0;

            return (int)ret;
        }

        public override Point LabelPosition(int width, int height)
        {
            // With the ruler below, the label is lifted 5 px from the base position.
            if (showRuler)
            {
                Point p = base.LabelPosition(width, height);
                return new Point(p.X, base.LabelPosition(width, height).Y - 5);
            }
            else
                return base.LabelPosition(width, height);
        }

        public override Font FontDefault()
        {
            return GaldeRioPreferences.fontSliderValue;
        }

        /// <summary>
        /// Maps a value to a pixel offset from the inner left border through its share of the
        /// range: Width 150, borderIn 3, range 0..100 and value 50 give 50% of 144, so 72.
        /// </summary>
        private float calculateValueToPos(float value)
        {
            float x = (100 / (maximum - minimum)) * (value - minimum);
            float need = (Width - borderIn * 2) * x / 100;
            return need;
        }

        /// <summary>
        /// Positions inside the left or right border clamp to the range ends. Otherwise, with the
        /// same numbers as above, 75 (72 past the left border) maps back to 50.
        /// </summary>
        private float calculatePosToValue(float pos)
        {
            if (pos < borderIn)
                return minimum;
            if (pos > Width - borderIn)
                return maximum;

            // Snap uses Math.Round's default round-half-to-even rule, so 2.5 becomes 2 and 3.5
            // becomes 4.
            float x = (pos - borderIn) / ((Width - borderIn * 2)) * 100;
            float y = ((maximum - minimum) * x / 100) + minimum;
            if (snap)
                return (float)Math.Round(y, 0);
            return y;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // A click jumps the value straight to the pointer, firing OnDataChanged before the
            // base handler runs; the drawn bar then eases there through Tick.
            Value = calculatePosToValue(e.X);
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Only moves made while mouseDown is set, that is drags, change the value.
            if (mouseDown)
            {
                Value = calculatePosToValue(e.X);
            }

            base.OnMouseMove(e);
        }


        public override void Tick()
        {
            // Redraws only while the eased position differs from the target offset, so a resting
            // bar draws nothing per tick; a resize or range change moves the target and restarts
            // the easing.
            if (valueCur != calculateValueToPos(valueTo))
            {
                valueCur = IoAniUtils.smoothMoveF(valueCur, calculateValueToPos(valueTo));
                redraw();
            }
            base.Tick();
        }
    }
    public partial class IoSlider : IoProgressBar
    {
        /// <summary>
        /// The base constructor runs first with its own InitializeComponent; this one then applies
        /// the slider's designer size of 150 by 26.
        /// </summary>
        public IoSlider()
        {
            InitializeComponent();
        }
    }
}
