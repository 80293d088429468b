#region Usings

using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml.Serialization;

#endregion Usings

namespace WelroNex.Gui {
    /// <summary>
    /// Button control that can be selected and hovered but never accepts drops, sized 120 by 26 by
    /// default.
    /// </summary>
    public class IoButton : IoControl {
        private System.ComponentModel.IContainer components = null;

        public IoButton() {
            Dropable = false;

            InitializeComponent();
            selectable = true;
            hoverable = true;

            // Dropable is set both before and after InitializeComponent, so it stays false
            // whatever the designer code or base setup applies.
            Dropable = false;
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // IoButton
            // 
            this.Name = "IoButton";
            this.Size = new System.Drawing.Size(120, 26);
            this.ResumeLayout(true);

        }

        #endregion Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
		base.Dispose(disposing);
	}
    }
}
