/*
 * Builds the About text once, in the constructor, from IoAppSettings into a fixed dialog; OK, or
 * Enter through AcceptButton, closes it.
 */
using System;
using System.Windows.Forms;

namespace WelroNex.AppCore
{
	/// <summary>
	/// Shows the product, version, release, build and release date from IoAppSettings.
	/// </summary>
	public class About : Form
	{
		private Label lInfo;
		private Button btnOk;

		public About()
		{
			InitializeComponent();

			// The values are read only here, so later changes to them don't show in an open
			// dialog.
			lInfo.Text = IoAppSettings.Product + " " + IoAppSettings.Version + "\n\n" +
				"Release: " + IoAppSettings.Release + "\n" +
				"Build: " + IoAppSettings.Build + "\n" +
				"Release date: " + IoAppSettings.ReleaseDate;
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
			this.lInfo.Size = new System.Drawing.Size(236, 80);
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(173, 98);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 0;
			this.btnOk.Text = "OK";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// About
			// 
			this.AcceptButton = this.btnOk;
			this.ClientSize = new System.Drawing.Size(260, 133);
			this.Controls.Add(this.lInfo);
			this.Controls.Add(this.btnOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "About";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "About";
			this.ResumeLayout(false);
		}
	}
}
