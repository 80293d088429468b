/*
 * Double-buffered panel whose background, text colour and font follow shared preference values
 * unless the override flags are set. Setters always store into the base control, so a stored value
 * takes effect only once the matching flag is true.
 */
using System.Drawing;
using System.Windows.Forms;
using WelroNex.Gfx.Preferences;

namespace WelroNex.Gui {
    public class IoPanel : Panel {

        /// <summary>
        /// One flag governs both BackColor and ForeColor; they cannot be overridden separately.
        /// </summary>
        bool overrideColor;
        bool overrideFont;

        private System.ComponentModel.IContainer components;

        public bool OverrideColor {
            get {
                return this.overrideColor;
            }
            set {
                this.overrideColor = value;
            }
        }

        public bool OverrideFont {
            get {
                return this.overrideFont;
            }
            set {
                this.overrideFont = value;
            }
        }

        /// If bk color is overriden returns orig color
        public override Color BackColor {
            // With the flag off, the preference colour wins over any value assigned through the
            // setter.
            get {
                if (overrideColor)
                    return base.BackColor;
                
                return GaldeRioPreferences.colorControlBkg;
                
            }
            set {
                base.BackColor = value;
            }
        }

        /// If fr color is overriden returns orig color
        public override Color ForeColor {
            get {
                if (overrideColor)
                    return base.ForeColor;

                return GaldeRioPreferences.colorControlFgr;
            }
            set {
                base.ForeColor = value;
            }
        }

        /// If font is overriden returns orig font
        public override Font Font {
            get {
                if (overrideFont)
                    return base.Font;

                // The preference font is returned while overrideFont is false, whatever was
                // assigned.
                return GaldeRioPreferences.fontNormal;
            }
            set {
                base.Font = value;
            }
        }

        public IoPanel() {
            InitializeComponent();


            // Paints through an off-screen buffer.
            DoubleBuffered = true;
            
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
        }
    }
}
