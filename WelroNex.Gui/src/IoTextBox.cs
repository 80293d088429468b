/*
 * The getters supply the theme: while a flag is cleared, the matching properties return the
 * current GaldeRioPreferences values on every read, so a theme change shows without reassigning
 * them.
 */
using System.Drawing;
using System.Windows.Forms;
using WelroNex.Gfx.Preferences;

namespace WelroNex.Gui
{
    /// <summary>
    /// Text box whose colours and font follow the global theme unless the matching override flag
    /// is set, as IoPanel does.
    /// </summary>
    public class IoTextBox : TextBox
    {
        /// <summary>
        /// One flag governs both BackColor and ForeColor.
        /// </summary>
        bool overrideColor;
        bool overrideFont;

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
                if (overrideColor)
                    return base.BackColor;

                return GaldeRioPreferences.colorControlBkg;
            }
            // Always stores into the base, even with overrideColor false, where the stored colour
            // stays unseen until the flag is set.
            set { base.BackColor = value; }
        }

        public override Color ForeColor
        {
            get
            {
                if (overrideColor)
                    return base.ForeColor;

                return GaldeRioPreferences.colorControlFgr;
            }
            set { base.ForeColor = value; }
        }

        public override Font Font
        {
            get
            {
                if (overrideFont)
                    return base.Font;

                return GaldeRioPreferences.fontNormal;
            }
            // Same rule as the colours: a font set now is kept but returned only once OverrideFont
            // is true.
            set { base.Font = value; }
        }
    }
}
