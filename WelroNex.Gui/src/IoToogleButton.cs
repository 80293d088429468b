/*
 * An IoButton whose label starts to the right of a square area as wide as the control is tall.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WelroNex.Gfx;
using WelroNex.Gfx.Utils;
using WelroNex.Gfx.Preferences;

namespace WelroNex.Gui
{
    public partial class IoToogleButton : IoButton
    {
        public IoToogleButton()
        {
            InitializeComponent();
        }


        public override Point LabelPosition(int width, int height)
        {
            // Height 22 puts the label at x 28; the vertical position stays the base one.
            int offset_x = height + 6;
            return new Point(offset_x, base.LabelPosition(width, height).Y);
        }
    }
}
