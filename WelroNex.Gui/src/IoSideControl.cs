/*
 * A user control whose colors and font follow shared preference values by default. The BackColor,
 * ForeColor and Font getters return fields of GaldeRioPreferences unless OverrideColor or
 * OverrideFont is set, and in that case they return what was last stored in the base control. The
 * setters always write to the base, so an assigned value is kept but only shows once the matching
 * override flag is true.
 */
#region USING_DIRECTIVES

using System.Windows.Forms;
using System.Drawing;

using WelroNex.Gfx.Preferences;

#endregion

namespace WelroNex.Gui
{
    public class IoSideControl : UserControl
    {
        private bool overrideColor;
        private bool overrideFont;

        private System.ComponentModel.IContainer components;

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
                // OverrideColor switches both BackColor and ForeColor at once. While it is false,
                // a value assigned through the setter is stored but not returned.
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
                // Font has its own flag, so the colors and the font can be overridden
                // independently of each other.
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

        public Control MainView;

        public IoSideControl()
        {
            InitializeComponent();
        }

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
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
