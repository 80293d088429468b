/*
 * A row control that can be selected, hovered and dragged, with a gradient background chosen by
 * the parity of its Id and by its selection state, so that neighbouring rows alternate in shade.
 * Setting Value stores the text and then calls the virtual SetValue hook. That hook is empty here
 * and lets subclasses react to the change. The label's position and font come from the overrides
 * below, with the font taken from the shared preferences.
 */
#region Usings

using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using WelroNex.Gfx;
using WelroNex.Gfx.Preferences;
using WelroNex.Gfx.Colors;
using WelroNex.Gfx.Utils;

#endregion Usings

#region Namespace WelroNex.Gui

namespace WelroNex.Gui {
    #region Class IoRowItem

    public class IoRowItem : IoControl {
        #region Class Variables

        private System.ComponentModel.IContainer components = null;
        #endregion Class Variables

        /// <summary>
        /// Sets a default size of 152 by 19 with font-based scaling. ResumeLayout(false) lifts the
        /// suspension without forcing an immediate layout pass.
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // IoRowItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "IoRowItem";
            this.Size = new System.Drawing.Size(152, 19);
            this.ResumeLayout(false);

        }

        #region Id - int

        // ..............................................

        /// <summary>
        /// Id of this item
        /// </summary>
        private int id;

        // ..............................................

        /// <summary>
        /// Gets or sets the Id
        /// </summary>
        public int Id {
            get { return id; }
            set { id = value; }
        }

        #endregion Id

        #region Value - string

        // ..............................................

        /// <summary>
        /// The line value as string
        /// </summary>
        private String val;

        // ..............................................

        /// <summary>
        /// Gets or sets the Value - a name of this element
        /// </summary>
        public String Value {
            get { return val; }
            set {
                // The field is assigned before SetValue runs, so an override that reads Value sees
                // the new text rather than the old one.
                val = value;
                SetValue(value);
            }
        }

        // ..............................................

        public virtual void SetValue(String value) {
        }
        #endregion Value

        // ---------------------------------------------

        #region Constructor
        // ..............................................
        // Constructor   
        // ..............................................

        public IoRowItem() {
            // These base flags are set before InitializeComponent. Rows respond to hover and
            // selection, can be dragged, and have text effects turned off. The value 35 is passed
            // to the base hover animation.
            hoverable = true;
            textEffects = false;
            selectable = true;
            Dragable = true;
            aniHoverSpeed = 35;
            InitializeComponent();
        }

        #endregion Constructor

        #region Dispose

        // ..............................................

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // The designer container is released only on an explicit Dispose, not during
            // finalization.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Dispose

        // ---------------------------------------------

        #region Label Position
        // ..............................................
        // Label
        // ..............................................

        public override Point LabelPosition(int width, int height) {
            // With no image, the label starts 4 pixels in. With an image, it moves right by the
            // control's height, leaving a square space as wide as the row is tall. For example, a
            // height of 19 gives x = 23.
            if (Image == null)
                return new Point(4, 1);

            return new Point(4 + height, 1);
        }
        #endregion Label Position

        #region Label Font
        // ..............................................

        public override Font FontDefault() {
            // Every row uses the shared normal font, whatever font the base class would otherwise
            // use.
            return GaldeRioPreferences.fontNormal;
        }
        #endregion Label Font

        #region CreationBkg
        // ..............................................
        // Creation
        // ..............................................

        public override Bitmap BkgCreation(Color color) {
            // The color argument is not used; only Id parity and Selected pick the colours. Even
            // Ids shade from the base colour to its 0.9 recolour, and odd Ids go one step further,
            // from 0.9 to 0.8. A negative odd Id gives -1 here and still takes the odd branch.
            if (id % 2 == 0) {
                // Selection swaps the base colour from colorControlBkg to colorSelected but keeps
                // the same parity-based shading.
                if (Selected) {
                    return GaldeRioUtils.createGradient(
                        GaldeRioPreferences.colorSelected
                        , ColorUtils.recolorL(GaldeRioPreferences.colorSelected, 0.9f)
                        , this.Height
                        , this.Width
                        );
                }
                else {
                    return GaldeRioUtils.createGradient(
                        GaldeRioPreferences.colorControlBkg
                        , ColorUtils.recolorL(GaldeRioPreferences.colorControlBkg, 0.9f)
                        , this.Height
                        , this.Width
                        );
                }
            }
            else {
                if (Selected) {
                    return GaldeRioUtils.createGradient(
                        ColorUtils.recolorL(GaldeRioPreferences.colorSelected, 0.9f)
                        , ColorUtils.recolorL(GaldeRioPreferences.colorSelected, 0.8f)
                        , this.Height
                        , this.Width
                        );
                }
                else {
                    return GaldeRioUtils.createGradient(
                        ColorUtils.recolorL(GaldeRioPreferences.colorControlBkg, 0.9f)
                        , ColorUtils.recolorL(GaldeRioPreferences.colorControlBkg, 0.8f)
                        , this.Height
                        , this.Width
                        );
                }
            }
        }
        #endregion CreationBkg
    }
    #endregion Class IoRowItem

}
#endregion Namespace WelroNex.Gui
