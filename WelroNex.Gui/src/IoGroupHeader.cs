/*
 * A header control that can be hovered but not selected. Its icon shows an up or down arrow, and
 * its background is a gradient from a lighter to a darker shade of the preferred base colour.
 */
using System.Drawing;
using WelroNex.Gfx.Utils;
using WelroNex.Gfx.Preferences;
using WelroNex.Gfx.Colors;

namespace WelroNex.Gui {
    public class IoGroupHeader : IoControl {

        private System.ComponentModel.IContainer components;

        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // IoGroupHeader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Image = global::WelroNex.Gui.Properties.Resources.navigate_up2;
            this.Name = "IoGroupHeader";
            this.Size = new System.Drawing.Size(177, 15);
            this.ResumeLayout(false);

        }

        public IoGroupHeader() {
            selectable = false;
            hoverable = true;
            InitializeComponent();

            
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// True shows the up arrow, false the down arrow.
        /// </summary>
        public void changeIcon(bool exp) {
            if (exp) {
                Image = Gui.Properties.Resources.navigate_up2;
            } else {
                Image = Gui.Properties.Resources.navigate_down2;
            }
        }


        protected override void OnResize(System.EventArgs e) {
            base.OnResize(e);
        }


        /// <summary>
        /// The color argument is ignored; both gradient ends come from colorBase with lightness
        /// scaled by 1.2 and 0.8.
        /// </summary>
        public override Bitmap BkgCreation(Color color) {
            return GaldeRioUtils.createGradient(ColorUtils.recolorL(GaldeRioPreferences.colorBase, 1.2f), ColorUtils.recolorL(GaldeRioPreferences.colorBase, 0.8f), Height, Width);
        }

    }
}
