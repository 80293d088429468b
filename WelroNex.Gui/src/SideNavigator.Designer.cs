namespace WelroNex.Gui
{
    partial class SideNavigator
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pBtns = new System.Windows.Forms.Panel();
            this.ioToogleButton3 = new WelroNex.Gui.IoButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.sideNavContainer1 = new WelroNex.Gui.SideNavContainer();
            this.pBtns.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pBtns
            // 
            this.pBtns.Controls.Add(this.ioToogleButton3);
            this.pBtns.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pBtns.Location = new System.Drawing.Point(0, 418);
            this.pBtns.Name = "pBtns";
            this.pBtns.Size = new System.Drawing.Size(211, 140);
            this.pBtns.TabIndex = 14;
            // 
            // ioToogleButton3
            // 
            this.ioToogleButton3.AllowDrop = true;
            this.ioToogleButton3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ioToogleButton3.AnimateText = false;
            this.ioToogleButton3.ColorBase = System.Drawing.Color.SteelBlue;
            this.ioToogleButton3.ColorSelected = System.Drawing.Color.SkyBlue;
            this.ioToogleButton3.Default = false;
            this.ioToogleButton3.Dragable = false;
            this.ioToogleButton3.DragData = null;
            this.ioToogleButton3.DrawBorder = true;
            this.ioToogleButton3.Dropable = false;
            this.ioToogleButton3.Editable = false;
            this.ioToogleButton3.GroupId = "";
            this.ioToogleButton3.Image = null;
            this.ioToogleButton3.Label = "Modul 3";
            this.ioToogleButton3.Location = new System.Drawing.Point(3, 6);
            this.ioToogleButton3.Name = "ioToogleButton3";
            this.ioToogleButton3.OverrideBaseColor = false;
            this.ioToogleButton3.OverrideSelectedColor = false;
            this.ioToogleButton3.RoundCorners = false;
            this.ioToogleButton3.Selected = false;
            this.ioToogleButton3.Size = new System.Drawing.Size(205, 24);
            this.ioToogleButton3.TabIndex = 10;
            this.ioToogleButton3.InvokeParent = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(211, 74);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 15;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.DoubleClick += new System.EventHandler(this.ioPageHeader1_DoubleClick);
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            // 
            // sideNavContainer1
            // 
            this.sideNavContainer1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.sideNavContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sideNavContainer1.Location = new System.Drawing.Point(0, 74);
            this.sideNavContainer1.Name = "sideNavContainer1";
            this.sideNavContainer1.OverrideColor = false;
            this.sideNavContainer1.OverrideFont = false;
            this.sideNavContainer1.Size = new System.Drawing.Size(211, 344);
            this.sideNavContainer1.TabIndex = 5;
            // 
            // SideNavigator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DimGray;
            this.Controls.Add(this.sideNavContainer1);
            this.Controls.Add(this.pBtns);
            this.Controls.Add(this.pictureBox1);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "SideNavigator";
            this.Size = new System.Drawing.Size(211, 558);
            this.pBtns.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private WelroNex.Gui.SideNavContainer sideNavContainer1;
        private IoButton ioToogleButton3;
        private System.Windows.Forms.Panel pBtns;
        private System.Windows.Forms.PictureBox pictureBox1;
        private bool overrideColor;
        private bool overrideFont;

        public override System.Drawing.Color BackColor
        {
            get
            {
                if (!overrideColor)
                    return WelroNex.Gfx.Preferences.GaldeRioPreferences.colorFormBkg;
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
            }
        }
        public override System.Drawing.Color ForeColor
        {
            get
            {
                if (!overrideColor)
                    return WelroNex.Gfx.Preferences.GaldeRioPreferences.colorFormFrg;
                return base.ForeColor;
            }
            set
            {
                base.ForeColor = value;
            }
        }
        public override System.Drawing.Font Font
        {
            get
            {
                if (!overrideFont)
                    return WelroNex.Gfx.Preferences.GaldeRioPreferences.fontNormal;
                return base.Font;
            }
            set
            {
                base.Font = value;
            }
        }
        public bool OverrideColor
        {
            get
            {
                return overrideColor;
            }
            set
            {
                overrideColor = value;
            }
        }
        public bool OverrideFont
        {
            get
            {
                return overrideFont;
            }
            set
            {
                overrideFont = value;
            }
        }
    }
}
