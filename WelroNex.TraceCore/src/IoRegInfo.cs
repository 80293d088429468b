/*
 * A fixed-size notice, centred and kept on top, whose only button closes it and also answers the
 * Enter key.
 */
using System;
using System.Windows.Forms;

namespace WelroNex.TraceCore
{
	/// <summary>
	/// Shown at start once the trial has expired without a serial.
	/// </summary>
	public class IoRegInfo : Form
	{
		private Label lInfo;
		private Button btnOk;

		public IoRegInfo()
		{
			InitializeComponent();
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void InitializeComponent()
		{
			this.lInfo = new System.Windows.Forms.Label();
			this.btnOk = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lInfo
			// 
			this.lInfo.Location = new System.Drawing.Point(12, 12);
			this.lInfo.Name = "lInfo";
			this.lInfo.Size = new System.Drawing.Size(276, 60);
			this.lInfo.Text = "Your trial period is over.\n\nMonth and year statistics stay locked until you enter a serial (menu Enter Serial).";
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(213, 78);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 0;
			this.btnOk.Text = "OK";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// IoRegInfo
			// 
			this.AcceptButton = this.btnOk;
			this.ClientSize = new System.Drawing.Size(300, 113);
			this.Controls.Add(this.lInfo);
			this.Controls.Add(this.btnOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "IoRegInfo";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Trial expired";
			this.TopMost = true;
			this.ResumeLayout(false);
		}
	}
}
