using System.Windows.Forms;
using System.Drawing;

using WelroNex.Gfx.Preferences;

namespace WelroNex.Gui
{
    public partial class IoObjectList : IoControl
    {
        private void InitializeComponent()
        {
            this.pContent = new WelroNex.Gui.IoPanel();
            this.SuspendLayout();
            // 
            // pContent
            // 
            this.pContent.AutoScroll = true;
            this.pContent.BackColor = System.Drawing.Color.SlateGray;
            this.pContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pContent.ForeColor = System.Drawing.Color.White;
            this.pContent.Location = new System.Drawing.Point(0, 0);
            this.pContent.Name = "pContent";
            this.pContent.OverrideColor = false;
            this.pContent.OverrideFont = false;
            this.pContent.Size = new System.Drawing.Size(200, 322);
            this.pContent.TabIndex = 3;
            // 
            // IoObjectList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.pContent);
            this.Name = "IoObjectList";
            this.Size = new System.Drawing.Size(200, 322);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing) { if (disposing && (components != null)) { components.Dispose(); } base.Dispose(disposing); }
        private IoPanel pContent;

    }

}
