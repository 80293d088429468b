/*
 * Checks the serial with chkSerial on OK; only an accepted one is written to the registry with the
 * e-mail and sets IoRegistryProvider.activated.
 */
using System;
using System.Windows.Forms;

namespace WelroNex.AppCore
{
	/// <summary>
	/// Takes a serial and an e-mail address. A serial that chkSerial accepts is saved ("sn",
	/// "email") and activates the program; a refused one changes nothing. The menu shows the same
	/// instance again and again, so closing only hides it.
	/// </summary>
	public partial class IoSerialForm : Form
	{
		private Label lSerial;
		private TextBox tbSerial;
		private Label lEmail;
		private TextBox tbEmail;
		private Button btnOk;
		private Button btnCancel;

		public IoSerialForm()
		{
			InitializeComponent();
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			if(!chkSerial(tbSerial.Text))
			{
				MessageBox.Show("The serial you entered is not valid.", "Enter Serial");
				return;
			}

			IoRegistry.Save("sn", tbSerial.Text);
			// The e-mail is saved as typed, even when empty.
			IoRegistry.Save("email", tbEmail.Text);
			IoRegistryProvider.activated = true;
			Hide();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			Hide();
		}

		private void IoSerialForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Only closes by the user are turned into a hide; other reasons, such as shutdown,
			// still close and dispose the form.
			if(e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				Hide();
			}
		}

		private void InitializeComponent()
		{
			this.lSerial = new System.Windows.Forms.Label();
			this.tbSerial = new System.Windows.Forms.TextBox();
			this.lEmail = new System.Windows.Forms.Label();
			this.tbEmail = new System.Windows.Forms.TextBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lSerial
			// 
			this.lSerial.Location = new System.Drawing.Point(12, 15);
			this.lSerial.Name = "lSerial";
			this.lSerial.Size = new System.Drawing.Size(60, 16);
			this.lSerial.Text = "Serial:";
			// 
			// tbSerial
			// 
			this.tbSerial.Location = new System.Drawing.Point(78, 12);
			this.tbSerial.Name = "tbSerial";
			this.tbSerial.Size = new System.Drawing.Size(220, 20);
			this.tbSerial.TabIndex = 0;
			// 
			// lEmail
			// 
			this.lEmail.Location = new System.Drawing.Point(12, 43);
			this.lEmail.Name = "lEmail";
			this.lEmail.Size = new System.Drawing.Size(60, 16);
			this.lEmail.Text = "E-Mail:";
			// 
			// tbEmail
			// 
			this.tbEmail.Location = new System.Drawing.Point(78, 40);
			this.tbEmail.Name = "tbEmail";
			this.tbEmail.Size = new System.Drawing.Size(220, 20);
			this.tbEmail.TabIndex = 1;
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(142, 72);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 2;
			this.btnOk.Text = "OK";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(223, 72);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// IoSerialForm
			// 
			this.AcceptButton = this.btnOk;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(310, 107);
			this.Controls.Add(this.lSerial);
			this.Controls.Add(this.tbSerial);
			this.Controls.Add(this.lEmail);
			this.Controls.Add(this.tbEmail);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "IoSerialForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Enter Serial";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.IoSerialForm_FormClosing);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
