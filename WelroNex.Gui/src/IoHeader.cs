/*
 * Draws a header control. It uses the header font and places its label 20 pixels from the left, at
 * the vertical position the base class computes. Its base color is either the header color or the
 * control background color, chosen by UseBackgroundColor.
 */
using System.Windows.Forms;
using System.Drawing;

using WelroNex.Gfx.Preferences;

namespace WelroNex.Gui
{
    public partial class IoHeader : IoControl
    {
        private bool useBkgColor = false;

        public IoHeader()
        {
            // Sets the three animation values to 250 before the designer code runs.
            aniDefault = 250;
            aniHover = 250;
            aniHoverMin = 250;
            InitializeComponent();
        }

        public bool UseBackgroundColor
        {
            get { return useBkgColor; }
            set { useBkgColor = value; }
        }

        public override Color ColorBaseDefault()
        {
            if (useBkgColor)
            {
                return GaldeRioPreferences.colorControlBkg;
            }
            return GaldeRioPreferences.colorHeader;
        }

        public override void DrawAfterText(Graphics g)
        {
            base.DrawAfterText(g);
        }

        public override Point LabelPosition(int width, int height)
        {
            return new Point(20, base.LabelPosition(width, height).Y);
        }
        public override Font FontDefault()
        {
            return GaldeRioPreferences.fontHeader;
        }
    }
}
