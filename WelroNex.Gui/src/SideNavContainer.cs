/*
 * Hosts one child control at a time and can switch between two of them with a horizontal slide.
 * loadControl snapshots the outgoing and incoming controls into one bitmap strip, removes the
 * children and starts a 30 ms timer. Each tick advances aniPercent and a horizontal offset, and
 * OnPaint draws the strip at that offset, optionally narrowed and blurred. Once aniPercent passes
 * 100, the timer stops, the incoming control is docked in as the real child and the strip is
 * disposed. The control kept in ctrl is the one the next single-argument loadControl slides away
 * from.
 */
#region USING_DIRECTIVES

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using WelroNex.Gfx.Preferences;
using WelroNex.Gfx.Utils;

using WelroNex.Animation.Utils;

#endregion

namespace WelroNex.Gui
{
    public class SideNavContainer : UserControl
    {
        #region COMPONENTS

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer timerAni;

        #endregion

        #region COMPONENT_CODE

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timerAni = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // timerAni
            // 
            this.timerAni.Interval = 30;
            this.timerAni.Tick += new System.EventHandler(this.timerAni_Tick);
            // 
            // SideNavContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.DoubleBuffered = true;
            this.Name = "SideNavContainer";
            this.ResumeLayout(false);

        }

        #endregion

        private bool overrideColor;
        private bool overrideFont;

        public bool OverrideColor
        {
            get { return overrideColor; }
            set { overrideColor = value; }
        }

        public bool OverrideFont
        {
            get { return overrideFont; }
            set { overrideFont = value; }
        }

        public override Color BackColor
        {
            get
            {
                if (!overrideColor)
                {
                    return GaldeRioPreferences.colorFormBkg;
                }
                else
                {
                    return base.BackColor;
                }
            }
            set
            {
                base.BackColor = value;
            }
        }

        public override Color ForeColor
        {
            get
            {
                if (!overrideColor)
                {
                    return GaldeRioPreferences.colorFormFrg;
                }
                else
                {
                    return base.ForeColor;
                }
            }
            set
            {
                base.ForeColor = value;
            }
        }

        public override Font Font
        {
            get
            {
                if (!overrideFont)
                {
                    return GaldeRioPreferences.fontNormal;
                }
                else
                {
                    return base.Font;
                }
            }
            set
            {
                base.Font = value;
            }
        }

        public SideNavContainer()
        {
            InitializeComponent();
            // Double buffering keeps the per-tick repaints from flickering.
            this.DoubleBuffered = true;
        }

        #region VARIABLES

        private Bitmap bmp;

        /// <summary>
        /// isAni is true from loadControl until the last timer tick. While it is set, the panel has
        /// no child controls and is drawn only from bmp.
        /// </summary>
        private bool isAni;
        /// <summary>
        /// Horizontal offset of the strip. At -Width, the right half, which holds the incoming
        /// control, exactly covers the panel.
        /// </summary>
        private float aniLocX;
        private Control ctrl;
        private bool scaling;
        private bool motionBlur;
        /// <summary>
        /// Progress in percent, stepped by 5 on each tick.
        /// </summary>
        private float aniPercent;

        #endregion

        #region ONPAINT

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Skipped during animation because OnPaint clears to BackColor and draws the whole
            // frame itself.
            if (!isAni)
            {
                base.OnPaintBackground(e);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (isAni)
            {
                // The frame buffer is as wide as the panel and as tall as the strip, which is the
                // taller of the two snapshots. Any part of the strip left of 0 or right of Width
                // is clipped.
                Bitmap tmpBmp = new Bitmap(this.Width, bmp.Height);

                Graphics graphicsPanel = Graphics.FromImage(tmpBmp);
                graphicsPanel.Clear(this.BackColor);

                if (scaling)
                {
                    // Scaling narrows the drawn strip by what eraseInOutSize returns for the
                    // current percent and keeps its height.
                    graphicsPanel.DrawImage(bmp, (int)aniLocX, 0, bmp.Width - IoAniUtils.eraseInOutSize(aniPercent, -150), bmp.Height);
                }
                else
                {
                    graphicsPanel.DrawImage(bmp, (int)aniLocX, 0);
                }

                if (motionBlur)
                {
                    // Blur strength is the inverted curve minus 50, clamped at 0 so that a
                    // negative result means no blur. The blur is applied to the finished frame,
                    // not to bmp.
                    int blurAmount = (int)IoAniUtils.eraseInOutSizeInvert(aniPercent, 150) - 50;
                    if (blurAmount < 0)
                    {
                        blurAmount = 0;
                    }
                    GaldeRioUtils.HorizontalBlur(tmpBmp, blurAmount);
                }

                e.Graphics.Clear(this.BackColor);
                e.Graphics.DrawImage(tmpBmp, 0, 0);

                graphicsPanel.Dispose();
                tmpBmp.Dispose();
            }
        }

        #endregion

        #region ANIMATION

        public void loadControl(Control tmpCtrl1, Control tmpCtrl2, bool scaling, bool motionBlur)
        {
            this.scaling = scaling;
            this.motionBlur = motionBlur;

            //Anim
            isAni = true;
            this.SuspendLayout();
            // Removing the children leaves only the painted strip visible during the slide.
            this.Controls.Clear();
            this.ResumeLayout(false);

            //Control 1
            tmpCtrl1.Width = this.Width;
            Bitmap btmpBitmap = new Bitmap(tmpCtrl1.Width, tmpCtrl1.Height);
            // This changes the controls themselves, not only their snapshots, so both line up at
            // the panel's width and blend into the strip's background.
            tmpCtrl1.BackColor = this.BackColor;
            tmpCtrl1.DrawToBitmap(btmpBitmap, new Rectangle(0, 0, tmpCtrl1.Width, tmpCtrl1.Height));

            //Control 2
            tmpCtrl2.Width = this.Width;
            Bitmap toptmpBitmap = new Bitmap(tmpCtrl2.Width, tmpCtrl2.Height);
            tmpCtrl2.BackColor = this.BackColor;
            tmpCtrl2.DrawToBitmap(toptmpBitmap, new Rectangle(0, 0, tmpCtrl2.Width, tmpCtrl2.Height));

            //Adding controls to bitmap
            int controlsHeight = btmpBitmap.Height;
            // Example: snapshots 300 and 450 pixels tall give a strip 450 tall and 2 × Width wide,
            // with the outgoing control at x=0 and the incoming one at x=Width.
            if (toptmpBitmap.Height > btmpBitmap.Height) { controlsHeight = toptmpBitmap.Height; }
            bmp = new Bitmap(this.Width * 2, controlsHeight);
            Graphics graphicsPanel = Graphics.FromImage(bmp);
            graphicsPanel.Clear(this.BackColor);
            graphicsPanel.DrawImage(btmpBitmap, 0, 0);
            graphicsPanel.DrawImage(toptmpBitmap, this.Width, 0);

            //Cleanup
            btmpBitmap.Dispose();
            toptmpBitmap.Dispose();
            graphicsPanel.Dispose();

            //Starting
            aniLocX = 0;
            aniPercent = 0;
            timerAni.Enabled = true;
            // ctrl is only added back as a child when the last tick runs.
            ctrl = tmpCtrl2;
        }

        /// <summary>
        /// Shows tmpCtrl, sliding over from the control shown before when there is one.
        /// </summary>
        public void loadControl(Control tmpCtrl)
        {
            // With nothing shown yet, or with the same control requested again, the control is
            // docked in immediately with no animation.
            if (ctrl == null || ctrl == tmpCtrl)
            {
                this.Controls.Clear();
                this.Controls.Add(tmpCtrl);
                tmpCtrl.Dock = DockStyle.Fill;
                ctrl = tmpCtrl;
            }
            else
            {
                // Otherwise it slides from the current control without scaling or blur.
                loadControl(ctrl, tmpCtrl, false, false);
            }
        }

        #endregion

        private void timerAni_Tick(object sender, EventArgs e)
        {
            if (scaling)
            {
                // Scaling uses a bounce curve and a plain slide uses an ease curve. Both take
                // -Width as the span, and the position comes from the percent before it is
                // stepped.
                aniLocX = IoAniUtils.bounceInOut(aniPercent, (this.Width * -1), 0.2f, 0.25f);
            }
            else
            {
                aniLocX = IoAniUtils.eraseInOutDouble(aniPercent, (this.Width * -1));
            }
            aniPercent += 5;

            // The tick that raises aniPercent past 100 ends the transition instead of repainting,
            // so the frame computed for 100 is never drawn. The real control then replaces the
            // bitmap.
            if (aniPercent > 100)
            {
                isAni = false;
                timerAni.Enabled = false;
                this.SuspendLayout();
                this.Controls.Add(ctrl);
                ctrl.Dock = DockStyle.Fill;
                ctrl.Location = new Point(0, 0);
                this.ResumeLayout(true);

                // bmp is disposed but stays in the field. It is only read again after the next
                // loadControl has replaced it.
                if (bmp != null)
                {
                    bmp.Dispose();
                }
            }
            else
            {
                // Refresh repaints at once, so each tick shows its own frame.
                this.Refresh();
            }
        }
    }
}
