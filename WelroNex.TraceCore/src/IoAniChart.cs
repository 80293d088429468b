/*
 * A user control that draws an animated bar chart of paired download and upload values, one pair
 * per entry in statTsData, with those entries as x-axis labels. Assigning statTsData repaints and
 * starts the 30 ms timer. On each tick, every displayed value in the Cur lists is passed with its
 * target through IoAniUtils.smoothMoveF until the two agree when rounded, and the control repaints
 * when any value changed or the scale moved. Each paint recomputes the smoothed scale maximum max1
 * and sets forceRedraw, which the next tick reads, so the bars and the scale keep animating
 * together.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WelroNex.Animation.Utils;

namespace WelroNex.TraceCore
{
    public partial class IoAniChart : UserControl
    {
        /// <summary>
        /// Day  : sID 1, 11 jan, mon, tue, wed, thu, fri, sat, sun, 11 feb, mon,
        ///              xxx   xxx    xxx    xxx    xxx    xxx    xxx   xxx    xxx
        /// 
        /// 
        /// Month: sID 2, 11 jan, 12 feb, 2 mar, 3 apr, 4 may, 5 jun,
        ///              xxx   xxx    xxx    xxx    xxx    xxx
        /// 
        /// 
        /// Year:  sID 3, 11 2000, 7 2001, 10 2002, 2 2003, 3 2004, 4 2005
        ///              xxx   xxx    xxx      xxx   xxx    xxx   xxx
        /// 
        /// 
        /// </summary>

        private const uint csDAY = 1;
        private const uint csMONTH = 2;
        private const uint csYEAR = 3;
        



        #region UI DATA
        /// <summary>
        /// Setting this does not repaint; the change shows at the next tick or paint. Set it, and
        /// StatUpData, before statTsData, because that setter repaints at once.
        /// </summary>
        public ArrayList StatDlData
        {
            get
            {
                return this.statDlData;
            }
            set
            {
                Console.WriteLine("SET");
                this.statDlData = value;
            }
        }

        public ArrayList StatUpData
        {
            get
            {
                return this.statUpData;
            }
            set
            {
                this.statUpData = value;
            }
        }

        /// <summary>
        /// Repaints synchronously and then enables the timer. Both data lists need at least as many
        /// elements as this list, and it can hold at most 100, the fixed length of the Cur lists.
        /// </summary>
        public ArrayList statTsData
        {
            get
            {
                return this._statTsData;
            }
            set
            {
                this._statTsData = value;
                this.Refresh();
                this.timer1.Enabled = true;
            }
        }

        /// <summary>
        /// Selects bar width in paint: 1 gives 16 px with AM/PM marks, 2 gives 12 px, 3 gives 34
        /// px. Any other value keeps the previous width.
        /// </summary>
        public uint sID = 1;// 1 = days, 2 = months, 3 = years
        #endregion

        #region DATARANGES

        /// <summary>
        /// Target values; each element must be a boxed int, because paint unboxes them with a
        /// direct (int) cast.
        /// </summary>
        private ArrayList statDlData = new ArrayList(100) { };
        private ArrayList statUpData = new ArrayList(100) { };

        private ArrayList statDlDataOld = new ArrayList(100) { };
        private ArrayList statUpDataOld = new ArrayList(100) { };
        private ArrayList statTsDataOld = new ArrayList(100) { };
        /// <summary>
        /// Values currently drawn, moved toward the targets on each tick; they start as 100 zeros
        /// and are never resized.
        /// </summary>
        private ArrayList statDlDataCur = new ArrayList(100) { };
        private ArrayList statUpDataCur = new ArrayList(100) { };
        private ArrayList statTsDataCur = new ArrayList(100) { };
        private ArrayList _statTsData = new ArrayList(100) { };
        #endregion

        #region DRAW DATA
        /// <summary>
        /// Bar baseline in pixels; bars rise up to 240 px above it, so the tallest reaches about y
        /// = 5.
        /// </summary>
        private int yOff = 245;
        private int xOff = 20;
        private int xWidth = 16;
        /// <summary>
        /// Bar fills are partly transparent (alpha 120 to 150), so the bar drawn second does not
        /// hide the one beneath it.
        /// </summary>
        private SolidBrush brushDl = new SolidBrush(Color.FromArgb(150, 162, 255, 0));
        private SolidBrush brushUp = new SolidBrush(Color.FromArgb(150, 253, 169, 50));
        private SolidBrush brushWh = new SolidBrush(Color.FromArgb(255, 255, 255, 255));
        private SolidBrush brushWhA = new SolidBrush(Color.FromArgb(200, 255, 255, 255));
        private SolidBrush brushAUp = new SolidBrush(Color.FromArgb(120, 162, 255, 0));
        private SolidBrush brushADn = new SolidBrush(Color.FromArgb(120, 253, 169, 50));

        private SolidBrush brushAUpCap = new SolidBrush(Color.FromArgb(255, 162, 255, 0));
        private SolidBrush brushADnCap = new SolidBrush(Color.FromArgb(255, 253, 169, 50));

        private Pen penWhLine = new Pen(new SolidBrush(Color.FromArgb(200, 255, 255, 255)), 1);
        private Pen penDlLine = new Pen(new SolidBrush(Color.FromArgb(200, 162, 255, 0)), 1);
        private Pen penUpLine = new Pen(new SolidBrush(Color.FromArgb(200, 253, 169, 50)), 1);
        private Pen penWhGrid = new Pen(new SolidBrush(Color.FromArgb(50, 255, 255, 255)), 0.1f);

        Font verdana6 = new Font("Arial", 7, FontStyle.Bold);
        Font verdana4 = new Font("Arial", 4.8f, FontStyle.Regular);
        #endregion

        #region POSITION DATA
        /// <summary>
        /// Only valid during the Paint handler that assigned it.
        /// </summary>
        private Graphics g;
        #endregion


        /// <summary>
        /// Cur lists and targets begin as 100 zeros, so the first ticks have values to compare
        /// before any data arrives.
        /// </summary>
        public IoAniChart()
        {
            InitializeComponent();
            this.statUpDataCur = this.getZerroArray(100);
            this.statDlDataCur = this.getZerroArray(100);

            this.statDlData = this.getZerroArray(100);
            this.statUpData = this.getZerroArray(100);
        }

        #region SMOOTHING

        /// <summary>
        /// Smoothed scale maximum that the bars are sized against; paint updates it and adds 1 each
        /// time.
        /// </summary>
        private float max1;// y maxgricline value

        /// <summary>
        /// Passed to smoothMoveF for the bars; the scale uses 3.5 while rising and 4.5 while
        /// falling.
        /// </summary>
        private float interpolation = 4f; // smoothing value


        /// <summary>
        /// Set by paint when the whole-number part of max1 changes, so the tick repaints even with
        /// no bar moving.
        /// </summary>
        private bool forceRedraw = false;// vertical bars got RESIZED - so force redraw

        private float maxOld = 1f;// old value of max1 for compairison
                
        /// <summary>
        /// Loops over statTsData.Count, so every data list must be at least that long.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // draw changes
            if (this.statDlDataOld != null)
            {

                bool doDraw = false;// need to draw

                for (int i = 0; i < this.statTsData.Count; i++)
                {
                    // check for changes
                    if (Convert.ToInt32(this.StatDlData[i]) != Convert.ToInt32(this.statDlDataCur[i]))
                    {
                        // Replaces the current value with smoothMoveF of current and target; the
                        // change check rounds both with Convert.ToInt32, so animation stops once
                        // they agree to the nearest integer.
                        float posS = (float)Convert.ToDouble(this.statDlDataCur[i]);
                        float posEnd = (float)Convert.ToDouble(this.StatDlData[i]);
                        this.statDlDataCur[i] = IoAniUtils.smoothMoveF(posS, posEnd, this.interpolation);
                        // Values below 1 snap to 0, so a bar falling to zero disappears instead of
                        // staying a sliver.
                        if (Convert.ToDouble(this.statDlDataCur[i]) < 1)
                        {
                            this.statDlDataCur[i] = 0;
                        }
                        doDraw = true;
                    }
                    if (Convert.ToInt32(this.StatUpData[i]) != Convert.ToInt32(this.statUpDataCur[i]))
                    {
                        float posS = (float)Convert.ToDouble(this.statUpDataCur[i]);
                        float posEnd = (float)Convert.ToDouble(this.StatUpData[i]);
                        this.statUpDataCur[i] = IoAniUtils.smoothMoveF(posS, posEnd, this.interpolation);
                        if (Convert.ToDouble(this.statUpDataCur[i]) < 1)
                        {
                            this.statUpDataCur[i] = 0;
                        }
                        doDraw = true;
                    }
                }
                // Repaint also advances the scale smoothing, so forceRedraw keeps the scale
                // converging after the bars settle.
                if (doDraw || this.forceRedraw)
                {
                    this.Refresh();
                }
            }
        }
        #endregion

        #region INIT BUFFER

        /// <summary>
        /// Builds a list of count boxed int zeros.
        /// </summary>
        private ArrayList getZerroArray(int count)
        {
            ArrayList a = new ArrayList(count);

            for (int i = 0; i < count; i++)
            {
                a.Add(0);
            }
            return a;
        }

        #endregion

        #region DRAW MAIN

        private void ioAniChart_Paint(object sender, PaintEventArgs e)
        {
            if (this.statTsData != null)
            {
                // Width is chosen on every paint, so changing sID takes effect at the next
                // repaint.
                if (this.sID == IoAniChart.csDAY)
                {
                    this.xWidth = 16;
                }
                else if (this.sID == IoAniChart.csMONTH)
                {
                    this.xWidth = 12;
                }
                else if (this.sID == IoAniChart.csYEAR)
                {
                    this.xWidth = 34;
                }
                #region INIT

                
                // Kept in a field only so the drawing below can use it; it is not valid after this
                // handler returns.
                this.g = e.Graphics;

                g.CompositingMode = CompositingMode.SourceOver;
                g.CompositingQuality = CompositingQuality.HighQuality;
                g.InterpolationMode = InterpolationMode.HighQualityBilinear;
                g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

                #endregion

                #region DRAW BACKGROUND
                // Background is redrawn whenever statTsData is non-null, even when it is empty.
                LinearGradientBrush lgbEp = new LinearGradientBrush(new Point(0, 0), new Point(0, this.Height), Color.SteelBlue, Color.Black);
                g.FillRectangle(lgbEp, this.ClientRectangle);
                lgbEp.Dispose();

                #endregion

                #region FIND OPTIMIZED MAX VALUES
                // Starting at 1 keeps the scale at least 1 when all values are 0.
                float max = 1f;
                if (this.statTsData.Count > 0)
                {
                    #region SCAN MAX VALUE

                    for (int i = 0; i < this.statTsData.Count; i++)
                    {
                        if (Convert.ToSingle(this.StatDlData[i]) > max)
                        {
                            max = Convert.ToSingle(this.StatDlData[i]);
                        }
                        if (Convert.ToSingle(this.StatUpData[i]) > max)
                        {
                            max = Convert.ToSingle(this.StatUpData[i]);
                        }
                    }
                    #endregion

                    // Rising and falling maxima use different factors, so the scale grows and
                    // shrinks at different rates.
                    if (max > this.max1)
                    {
                        this.max1 = IoAniUtils.smoothMoveF(this.max1, max, this.interpolation - 0.5f);
                    }
                    else
                    {
                        this.max1 = IoAniUtils.smoothMoveF(this.max1, max, this.interpolation + 0.5f);
                    }
                    // Adds 1 on every paint, so the top grid line sits above the tallest target.
                    this.max1 = this.max1 + 1;

                    #region PERFORM RESIZING

                    this.forceRedraw = false;
                    // Compares only the integer parts; small drifts in max1 do not force extra
                    // repaints.
                    if ((int)this.max1 != (int)this.maxOld)
                    {
                        this.forceRedraw = true;
                        this.maxOld = this.max1;
                    }
                    #endregion

                    #region DRAW TIMELINE

                    // Pixels per unit. Example: max1 = 120.4 gives k = 240 / 120 = 2, so a value
                    // of 60 draws a 120 px bar from y = 245 up to y = 125.
                    float k = 240f / (int)max1;
                    int d2 = 0;
                    int u2 = 0;
                    int daySwitch = 8;
                    Pen penC;
                    string strBlock;

                    for (int i = 0; i < this.statTsData.Count; i++)
                    {
                        // Sums targets, not the animated Cur values, so the average lines jump
                        // straight to their final place.
                        d2 = d2 + (int)this.StatDlData[i];
                        u2 = u2 + (int)this.StatUpData[i];
                        penC = new Pen(this.brushADnCap, 0.1f);
                        // Upload bar is shifted 4 px right and drawn first, so the download bar
                        // overlaps it. Example for day mode, i = 3: 20 + 48 - 8 + 4 = 64 for
                        // upload and 60 for download, each 12 px wide.
                        g.DrawRectangle(penC, this.xOff + (i * this.xWidth) - (this.xWidth / 2) + 4, this.yOff - (Convert.ToSingle(this.statUpDataCur[i]) * k), this.xWidth - 4, Convert.ToSingle(this.statUpDataCur[i]) * k);
                        g.FillRectangle(this.brushADn, this.xOff + (i * this.xWidth) - (this.xWidth / 2) + 4, this.yOff - (Convert.ToSingle(this.statUpDataCur[i]) * k), this.xWidth - 4, Convert.ToSingle(this.statUpDataCur[i]) * k);
                        penC.Dispose();
                        penC = new Pen(this.brushAUpCap, 0.1f);
                        g.DrawRectangle(penC, this.xOff + (i * this.xWidth) - (this.xWidth / 2), this.yOff - (Convert.ToSingle(this.statDlDataCur[i]) * k), this.xWidth - 4, Convert.ToSingle(this.statDlDataCur[i]) * k);
                        g.FillRectangle(this.brushAUp, this.xOff + (i * this.xWidth) - (this.xWidth / 2), this.yOff - (Convert.ToSingle(this.statDlDataCur[i]) * k), this.xWidth - 4, Convert.ToSingle(this.statDlDataCur[i]) * k);
                        penC.Dispose();
                        #region DRAW X AXIS


                        // daySwitch starts at 8, so index 0 gets offset 0, index 1 gets 9, and so
                        // on alternately, staggering neighbouring labels in two rows.
                        if (daySwitch > 0)
                        {
                            daySwitch = 0;
                        }
                        else
                        {
                            daySwitch = 9;
                        }

                        // Label is centred on the download bar's left edge and sits 2 px below the
                        // baseline plus the row offset.
                        this.drawTextOut(g, this.statTsData[i].ToString(), verdana6, this.brushWh, new System.Drawing.Point(this.xOff + (i * this.xWidth) - (this.xWidth / 2), this.yOff + 2 + daySwitch));
                        if (this.sID == IoAniChart.csDAY)
                        {
                            strBlock = "AM";
                            // Indices 0 to 11 get AM and 12 onward get PM.
                            if (i > 11)
                            {
                                strBlock = "PM";
                            }
                            // Suffix is drawn only when the label text is one character long.
                            if(this.statTsData[i].ToString().Length < 2)
                            { 
                                this.drawTextOut(g, strBlock, this.verdana4, this.brushWh, new System.Drawing.Point(this.xOff + (i * this.xWidth) - 1, this.yOff + 3 + daySwitch));
                            }
                        }
                        #endregion
                    }
                    #endregion

                    #region DRAW AVERAGE LINE

                    // Integer division. Example: d2 = 250 over 24 entries gives 10. upDlTotal is
                    // the combined download plus upload per entry.
                    int dlAver = d2 / this.statTsData.Count;
                    int upAver = u2 / this.statTsData.Count;
                    int upDlTotal = (d2 + u2) / this.statTsData.Count;
                    g.DrawLine(this.penDlLine, 0, this.yOff - (dlAver * k), this.Width, this.yOff - (dlAver * k));
                    g.DrawLine(this.penUpLine, 0, this.yOff - (upAver * k), this.Width, this.yOff - (upAver * k));
                    g.DrawLine(this.penWhLine, 0, this.yOff - (upDlTotal * k), this.Width, this.yOff - (upDlTotal * k));

                    // Grid lines at 100, 0, 75, 50 and 25 percent of max1.
                    g.DrawLine(this.penWhGrid, 0, this.yOff - (k * max1), this.Width, this.yOff - (k * max1));
                    g.DrawLine(this.penWhGrid, 0, this.yOff, this.Width, this.yOff);
                    g.DrawLine(this.penWhGrid, 0, this.yOff - (k * (0.75f * max1)), this.Width, this.yOff - (k * (0.75f * max1)));
                    g.DrawLine(this.penWhGrid, 0, this.yOff - (k * (0.5f * max1)), this.Width, this.yOff - (k * (0.5f * max1)));
                    g.DrawLine(this.penWhGrid, 0, this.yOff - (k * (0.25f * max1)), this.Width, this.yOff - (k * (0.25f * max1)));

                    #endregion
                }
                #endregion
            }
        }
        #endregion

        #region FONT DBL OUTLINE

        SolidBrush brushB = new SolidBrush(Color.Black);
        /// <summary>
        /// Draws the text four times in black at each diagonal 1 px offset, then once in the given
        /// brush, giving a dark outline that keeps labels readable on the gradient.
        /// </summary>
        private void drawTextOut(System.Drawing.Graphics e, string val, System.Drawing.Font font, System.Drawing.Brush brush, System.Drawing.Point point)
        {
            // <summary>
            // method for drawing double outlined text - just make it easy
            // </summary>

            e.DrawString(val, font, this.brushB, (System.Drawing.PointF)new System.Drawing.Point(point.X - 1, point.Y - 1));
            e.DrawString(val, font, this.brushB, (System.Drawing.PointF)new System.Drawing.Point(point.X + 1, point.Y + 1));
            e.DrawString(val, font, this.brushB, (System.Drawing.PointF)new System.Drawing.Point(point.X - 1, point.Y + 1));
            e.DrawString(val, font, this.brushB, (System.Drawing.PointF)new System.Drawing.Point(point.X + 1, point.Y - 1));
            // Drawn last so the coloured text sits over the four black copies.
            e.DrawString(val, font, brush, point);
        }
        #endregion
    }
}
