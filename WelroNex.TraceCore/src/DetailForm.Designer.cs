namespace WelroNex.TraceCore
{
    partial class DetailForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DetailForm));
            this.olDetails = new WelroNex.Gui.IoObjectList();
            this.timerUpdate = new System.Windows.Forms.Timer(this.components);
            this.btnClose = new WelroNex.Gui.IoButton();
            this.cbShowDesc = new System.Windows.Forms.CheckBox();
            this.cbUpdate = new System.Windows.Forms.CheckBox();
            this.performanceCounter1 = new System.Diagnostics.PerformanceCounter();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.performanceCounter1)).BeginInit();
            this.SuspendLayout();
            // 
            // olDetails
            // 
            this.olDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.olDetails.AnimateText = false;
            this.olDetails.ColorBase = System.Drawing.Color.SteelBlue;
            this.olDetails.ColorSelected = System.Drawing.Color.FromArgb(242, 218, 118);
            this.olDetails.Columns = 1;
            this.olDetails.Default = false;
            this.olDetails.Dragable = false;
            this.olDetails.DragData = null;
            this.olDetails.DrawBorder = true;
            this.olDetails.Dropable = false;
            this.olDetails.Editable = false;
            this.olDetails.GroupId = "";
            this.olDetails.Image = null;
            this.olDetails.InvokeParent = false;
            this.olDetails.ItemsMultiSelectable = true;
            this.olDetails.ItemsSelectable = true;
            this.olDetails.Label = "Item";
            this.olDetails.Location = new System.Drawing.Point(12, 65);
            this.olDetails.Name = "olDetails";
            this.olDetails.OverrideBaseColor = true;
            this.olDetails.OverrideColor = false;
            this.olDetails.OverrideFont = false;
            this.olDetails.OverrideSelectedColor = false;
            this.olDetails.RoundCorners = false;
            this.olDetails.Selected = false;
            this.olDetails.Size = new System.Drawing.Size(425, 350);
            this.olDetails.TabIndex = 1;
            // 
            // timerUpdate
            // 
            this.timerUpdate.Interval = 1000;
            this.timerUpdate.Tick += new System.EventHandler(this.timerUpdate_Tick);
            // 
            // btnClose
            // 
            this.btnClose.AllowDrop = true;
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.AnimateText = false;
            this.btnClose.ColorBase = System.Drawing.Color.FromArgb(40, 72, 123, 197);
            this.btnClose.ColorSelected = System.Drawing.Color.FromArgb(242, 218, 118);
            this.btnClose.Default = false;
            this.btnClose.Dragable = false;
            this.btnClose.DragData = null;
            this.btnClose.DrawBorder = true;
            this.btnClose.Dropable = false;
            this.btnClose.Editable = false;
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.ForeColor = System.Drawing.Color.SteelBlue;
            this.btnClose.GroupId = "";
            this.btnClose.Image = WelroNex.TraceCore.Properties.Resources.cancel;
            this.btnClose.InvokeParent = false;
            this.btnClose.Label = "";
            this.btnClose.Location = new System.Drawing.Point(429, 0);
            this.btnClose.Name = "btnClose";
            this.btnClose.OverrideBaseColor = false;
            this.btnClose.OverrideSelectedColor = false;
            this.btnClose.RoundCorners = false;
            this.btnClose.Selected = false;
            this.btnClose.Size = new System.Drawing.Size(20, 20);
            this.btnClose.TabIndex = 27;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // cbShowDesc
            // 
            this.cbShowDesc.AutoSize = true;
            this.cbShowDesc.Location = new System.Drawing.Point(12, 44);
            this.cbShowDesc.Name = "cbShowDesc";
            this.cbShowDesc.Size = new System.Drawing.Size(118, 18);
            this.cbShowDesc.TabIndex = 28;
            this.cbShowDesc.Text = "Show Descriptions";
            this.cbShowDesc.UseVisualStyleBackColor = true;
            this.cbShowDesc.CheckedChanged += new System.EventHandler(this.cbShowDesc_CheckedChanged);
            // 
            // cbUpdate
            // 
            this.cbUpdate.AutoSize = true;
            this.cbUpdate.Checked = true;
            this.cbUpdate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbUpdate.Location = new System.Drawing.Point(340, 12);
            this.cbUpdate.Name = "cbUpdate";
            this.cbUpdate.Size = new System.Drawing.Size(60, 18);
            this.cbUpdate.TabIndex = 29;
            this.cbUpdate.Text = "Update";
            this.cbUpdate.UseVisualStyleBackColor = true;
            this.cbUpdate.Visible = false;
            this.cbUpdate.CheckedChanged += new System.EventHandler(this.cbUpdate_CheckedChanged);
            // 
            // performanceCounter1
            // 
            this.performanceCounter1.CategoryName = "Processor";
            this.performanceCounter1.CounterName = "Interrupts/sec";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(136, 44);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(301, 13);
            this.label1.TabIndex = 30;
            this.label1.Text = "-";
            // 
            // DetailForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(449, 425);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbUpdate);
            this.Controls.Add(this.cbShowDesc);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.olDetails);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Label = "Network Adapter Details";
            this.Name = "DetailForm";
            this.Opacity = 0.9999D;
            this.Text = "Network Adapter Details";
            this.Controls.SetChildIndex(this.olDetails, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.cbShowDesc, 0);
            this.Controls.SetChildIndex(this.cbUpdate, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.performanceCounter1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private WelroNex.Gui.IoObjectList olDetails;
        private System.Windows.Forms.Timer timerUpdate;
        private WelroNex.Gui.IoButton btnClose;
        private System.Windows.Forms.CheckBox cbShowDesc;
        private System.Windows.Forms.CheckBox cbUpdate;
        private System.Diagnostics.PerformanceCounter performanceCounter1;
        private System.Windows.Forms.Label label1;
    }
}
