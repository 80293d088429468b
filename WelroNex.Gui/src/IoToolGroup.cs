/*
 * Draws a draggable, hoverable tool group tile with white text centered at the bottom, over a
 * two-tone gradient background whose lower 14 pixels are darkened. Value stores a string and
 * passes it to SetValue, which does nothing here and lets derived classes act on it; Id is only
 * stored.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using WelroNex.Gfx;
using WelroNex.Gfx.Preferences;
using WelroNex.Gfx.Utils;
using WelroNex.Gfx.Geometry;
using WelroNex.Gfx.Globals;
using WelroNex.Gfx.Colors;
using WelroNex.Gfx.Philosophy;
using WelroNex.Gfx.Alignment;

namespace WelroNex.Gui
{
    public partial class IoToolGroup : IoControl
    {
        private int id;
        private string val;
        public IoToolGroup()
        {
            hoverable = true;
            textEffects = false;
            selectable = false;
            Dragable = true;

            aniHoverSpeed = 35;
            InitializeComponent();
        }


        #region OVERRIDES

        public int Id
        {
            get { return id; }
            set { id = value; }
        }
        public string Value
        {
            get { return val; }
            set 
            {
                val = value;
                // Runs on every assignment, even when the value is unchanged.
                SetValue(value);        
            }
        }

        public override Point LabelPosition(int width, int height)
        {
            // Centers the label horizontally and places it 2 pixels above the bottom: width 152,
            // text 40 by 13 and height 19 give (56, 4).
            return new Point(this.Width / 2 - width / 2, this.Height - height - 2);
        }
        public override Font FontDefault()
        {
            return GaldeRioPreferences.fontNormal;
        }

        public override Color ColorTextDefault()
        {
            return Color.White;
        }

        public override Bitmap BkgCreation(Color color)
        {

            int TransitionDistance = 14;
            int u_width = Width;
            int u_height = Height;

            if (u_width < 2) { u_width = 2; }
            if (u_height < 2) { u_height = 2; }


            Bitmap gradient;

            // Selected tiles start from the selection color and others from the control
            // background, each passed through recolorL at 0.9 and 0.8 to make the two gradient
            // ends.
            if (Selected)
            {
                gradient = GaldeRioUtils.createGradient(ColorUtils.recolorL(GaldeRioPreferences.colorSelected, 0.9f), ColorUtils.recolorL(GaldeRioPreferences.colorSelected, 0.8f), Height, Width);
            }
            else
            {
                gradient = GaldeRioUtils.createGradient(ColorUtils.recolorL(GaldeRioPreferences.colorControlBkg, 0.9f), ColorUtils.recolorL(GaldeRioPreferences.colorControlBkg, 0.8f), Height, Width);
            }
            Graphics G = Graphics.FromImage(gradient);

            Rectangle shadow = new Rectangle(0, Height - TransitionDistance, Width, TransitionDistance);
            // Overlays a black band across the bottom 14 pixels whose alpha goes from 80 to 150 at
            // angle 90; the bitmap is returned undisposed for the caller.
            Brush gradBrush = new LinearGradientBrush(shadow, Color.FromArgb(80, 0, 0, 0), Color.FromArgb(150, 0, 0, 0), 90);
            G.FillRectangle(gradBrush, shadow);

            gradBrush.Dispose();
            G.Dispose();


            return gradient;
        }      

        #endregion

        #region FUNCTIONS
        public virtual void SetValue(string value) { }

        #endregion
    }
}
