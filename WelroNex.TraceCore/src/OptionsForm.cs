/*
 * Loads stored animation and window settings from the registry into sliders and checkboxes, then
 * copies every change back to the registry and to the static preference classes. Each wired change
 * handler calls saveSettings, which rewrites all seven values at once instead of only the changed
 * one. The init flag must stay true while the constructor assigns the loaded values; otherwise
 * each assignment's change event would save a mix of loaded values and designer defaults. Once
 * loading ends, the dependent controls are enabled or disabled from the checkboxes they depend on.
 */
using System;
using WelroNex.AppCore;
using WelroNex.Gui;
using WelroNex.Gfx;
using WelroNex.Gfx.Preferences;
using WelroNex.TraceCore.Preferences;

namespace WelroNex.TraceCore
{
	public class OptionsForm : IoView
	{		
		private System.Windows.Forms.CheckBox cbFormAniOn;
		private IoSlider tbFormAniDur;
		private System.Windows.Forms.CheckBox cbFormAniAA;
		private IoSlider tbFormAniQuality;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Panel panelAniOptions;
		private System.Windows.Forms.CheckBox cbFormOnTop;
		private System.Windows.Forms.CheckBox cbFormMinStart;
		private System.Windows.Forms.CheckBox cbFormMinAlways;
		/// <summary>
		/// Set while the constructor loads stored values, so the change events those assignments
		/// raise do not save half-loaded settings back to the registry.
		/// </summary>
		private bool init = true;
		
		public OptionsForm() 
		{	
			init = true;
			InitializeComponent();		
			// Going through decimal before the float cast lets the stored value be any
			// IConvertible form, such as a string or double, not just a boxed float.
			tbFormAniQuality.Value = (float) Convert.ToDecimal(IoRegistry.Load("formAniQuality",55f));
			tbFormAniDur.Value = (float) Convert.ToDecimal(IoRegistry.Load("formAniDur",15f));
			cbFormAniAA.Checked = Convert.ToBoolean(IoRegistry.Load("formAniAA",true));
			cbFormAniOn.Checked = Convert.ToBoolean(IoRegistry.Load("formAniOn",true));
			cbFormOnTop.Checked = Convert.ToBoolean(IoRegistry.Load("formOnTop",true));				
			cbFormMinStart.Checked = Convert.ToBoolean(IoRegistry.Load("formMinStart",true));
			cbFormMinAlways.Checked = Convert.ToBoolean(IoRegistry.Load("formMinAlways",false));
			init = false;
			// Runs once after loading so the running preferences match the stored values even if
			// no event fired, for example when a loaded value equals the designer default.
			saveSettings();		
			// Set directly because CheckedChanged does not fire when the loaded value equals the
			// designer's unchecked default. With a stored false, the panel would otherwise stay
			// enabled while animations are off.
			panelAniOptions.Enabled = cbFormAniOn.Checked;
			cbFormMinAlways.Enabled = cbFormMinStart.Checked;
		}
		
		private void saveSettings()
		{
			if(!init)
			{
				// The registry gets the raw slider and checkbox values. The scaled or adjusted
				// forms go only to the preference classes below.
				IoRegistry.Save("formAniQuality",tbFormAniQuality.Value);
				IoRegistry.Save("formAniDur",tbFormAniDur.Value);
				IoRegistry.Save("formAniAA",cbFormAniAA.Checked);
				IoRegistry.Save("formAniOn",cbFormAniOn.Checked);			
				IoRegistry.Save("formOnTop",cbFormOnTop.Checked);
				IoRegistry.Save("formMinStart",cbFormMinStart.Checked);
				IoRegistry.Save("formMinAlways",cbFormMinAlways.Checked);	
				
				// The slider runs 1 to 100, while the preference takes a fraction, so a stored 55
				// becomes 0.55.
				GaldeRioPreferences.formAniQuality = tbFormAniQuality.Value / 100;
				// The duration slider runs 10 to 60; the fraction is dropped, so 15.7 becomes 15.
				GaldeRioPreferences.formAniDur = (int) tbFormAniDur.Value;
				GaldeRioPreferences.formAniAA = cbFormAniAA.Checked;
				GaldeRioPreferences.formAniOn = cbFormAniOn.Checked;	
				
				IoTracePreferences.formOnTop = cbFormOnTop.Checked;
				IoTracePreferences.formMinStart = cbFormMinStart.Checked;
				IoTracePreferences.formMinAlways = cbFormMinAlways.Checked;
				// The always-minimized preference only counts when start-minimized is on, but the
				// registry still keeps the checkbox's own state.
				if(!cbFormMinStart.Checked) IoTracePreferences.formMinAlways = false;
			}
		}
		
		/// <summary>
		/// Wired to the slider's OnDataChanged event rather than a scroll event, so it runs on each
		/// value change the slider reports.
		/// </summary>
		private void tbFormAniQuality_Scroll(object sender, EventArgs e)
		{
			saveSettings();			
		}
		void CbFormAniAACheckedChanged(object sender, EventArgs e)
		{
			saveSettings();			
		}

		void TbFormAniDurScroll(object sender, EventArgs e)
		{
			saveSettings();			
		}

		/// <summary>
		/// The panel is enabled after saving so its sliders and checkbox can only be changed while
		/// animations are on.
		/// </summary>
		private void cbFormAniOn_CheckedChanged(object sender, System.EventArgs e)
		{			
			saveSettings();			
			panelAniOptions.Enabled = cbFormAniOn.Checked;
		}
		
		void CbFormOnTopCheckedChanged(object sender, EventArgs e)
		{
			saveSettings();	
		}
		
		/// <summary>
		/// The always-minimized box is greyed out while start-minimized is off, matching the rule
		/// applied in saveSettings.
		/// </summary>
		void CbFormMinStartCheckedChanged(object sender, EventArgs e)
		{
			saveSettings();	
			cbFormMinAlways.Enabled = cbFormMinStart.Checked;
		}
		
		void CbFormMinAlwaysCheckedChanged(object sender, EventArgs e)
		{
			saveSettings();	
		}

		#region Windows Forms Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// Creates the controls and attaches each handler to its OnDataChanged or CheckedChanged
		/// event. The constructor calls this before assigning loaded values, so those assignments
		/// can reach the handlers, which the init flag then ignores.
		/// </summary>
		private void InitializeComponent() {
			this.cbFormAniOn = new System.Windows.Forms.CheckBox();
			this.cbFormAniAA = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.label12 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.panelAniOptions = new System.Windows.Forms.Panel();
			this.tbFormAniQuality = new IoSlider();
			this.tbFormAniDur = new IoSlider();
			this.cbFormOnTop = new System.Windows.Forms.CheckBox();
			this.cbFormMinStart = new System.Windows.Forms.CheckBox();
			this.cbFormMinAlways = new System.Windows.Forms.CheckBox();
			this.panelAniOptions.SuspendLayout();
			this.SuspendLayout();
			// 
			// cbFormAniOn
			// 
			this.cbFormAniOn.AutoSize = true;
			this.cbFormAniOn.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
			this.cbFormAniOn.Location = new System.Drawing.Point(9, 105);
			this.cbFormAniOn.Name = "cbFormAniOn";
			this.cbFormAniOn.Size = new System.Drawing.Size(160, 18);
			this.cbFormAniOn.TabIndex = 90;
			this.cbFormAniOn.Text = "Enable Form Animations";
			this.cbFormAniOn.UseVisualStyleBackColor = true;
			this.cbFormAniOn.CheckedChanged += new System.EventHandler(this.cbFormAniOn_CheckedChanged);
			// 
			// cbFormAniAA
			// 
			this.cbFormAniAA.AutoSize = true;
			this.cbFormAniAA.Location = new System.Drawing.Point(6, 139);
			this.cbFormAniAA.Name = "cbFormAniAA";
			this.cbFormAniAA.Size = new System.Drawing.Size(111, 18);
			this.cbFormAniAA.TabIndex = 88;
			this.cbFormAniAA.Text = "Antialiase Effects";
			this.cbFormAniAA.UseVisualStyleBackColor = true;
			this.cbFormAniAA.CheckedChanged += new System.EventHandler(this.CbFormAniAACheckedChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(3, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(73, 14);
			this.label1.TabIndex = 91;
			this.label1.Text = "Visual Quality";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(3, 69);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(47, 14);
			this.label7.TabIndex = 97;
			this.label7.Text = "Duration";
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.label11.Location = new System.Drawing.Point(114, 141);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(188, 13);
			this.label11.TabIndex = 102;
			this.label11.Text = "May slowdown animation up to 4 times";
			// 
			// checkBox1
			// 
			this.checkBox1.AutoSize = true;
			this.checkBox1.Location = new System.Drawing.Point(9, 317);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(164, 18);
			this.checkBox1.TabIndex = 103;
			this.checkBox1.Text = "Drop Shadows Under Forms";
			this.checkBox1.UseVisualStyleBackColor = true;
			this.checkBox1.Visible = false;
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.label12.Location = new System.Drawing.Point(93, 1);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(207, 13);
			this.label12.TabIndex = 104;
			this.label12.Text = "High values only recommend for fast CPU\'s";
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.label13.Location = new System.Drawing.Point(181, 319);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(133, 13);
			this.label13.TabIndex = 105;
			this.label13.Text = "Requires application restart";
			this.label13.Visible = false;
			// 
			// panelAniOptions
			// 
			this.panelAniOptions.Controls.Add(this.tbFormAniQuality);
			this.panelAniOptions.Controls.Add(this.tbFormAniDur);
			this.panelAniOptions.Controls.Add(this.label1);
			this.panelAniOptions.Controls.Add(this.label12);
			this.panelAniOptions.Controls.Add(this.cbFormAniAA);
			this.panelAniOptions.Controls.Add(this.label11);
			this.panelAniOptions.Controls.Add(this.label7);
			this.panelAniOptions.Location = new System.Drawing.Point(23, 128);
			this.panelAniOptions.Name = "panelAniOptions";
			this.panelAniOptions.Size = new System.Drawing.Size(304, 161);
			this.panelAniOptions.TabIndex = 106;
			// 
			// tbFormAniQuality
			// 
			this.tbFormAniQuality.AnimateText = false;
			this.tbFormAniQuality.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(72)))), ((int)(((byte)(123)))), ((int)(((byte)(197)))));
			this.tbFormAniQuality.ColorSelected = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(218)))), ((int)(((byte)(118)))));
			this.tbFormAniQuality.ColorTrackBar = null;
			this.tbFormAniQuality.ColorTrackPicker = System.Drawing.Color.Empty;
			this.tbFormAniQuality.Default = false;
			this.tbFormAniQuality.Dragable = false;
			this.tbFormAniQuality.DragData = null;
			this.tbFormAniQuality.DrawBorder = true;
			this.tbFormAniQuality.Dropable = false;
			this.tbFormAniQuality.Editable = false;
			this.tbFormAniQuality.GroupId = "";
			this.tbFormAniQuality.Image = null;
			this.tbFormAniQuality.InvokeParent = false;
			this.tbFormAniQuality.Label = "";
			this.tbFormAniQuality.LabelDisplay = WelroNex.Gui.LABELDISPLAY.TEXT;
			this.tbFormAniQuality.LabelStrings = new[] {
					"Very Low",
					"Low",
					"Medium",
					"High",
					"Loseless"};
			this.tbFormAniQuality.Location = new System.Drawing.Point(7, 23);
			this.tbFormAniQuality.Maximum = 100F;
			this.tbFormAniQuality.Minimum = 1F;
			this.tbFormAniQuality.Name = "tbFormAniQuality";
			this.tbFormAniQuality.OverrideBaseColor = false;
			this.tbFormAniQuality.OverrideSelectedColor = false;
			this.tbFormAniQuality.OverrideTrackPickerColor = false;
			this.tbFormAniQuality.RoundCorners = true;
			this.tbFormAniQuality.Selected = false;
			this.tbFormAniQuality.ShowLabel = false;
			this.tbFormAniQuality.ShowRuler = true;
			this.tbFormAniQuality.Size = new System.Drawing.Size(290, 30);
			this.tbFormAniQuality.Snap = false;
			this.tbFormAniQuality.TabIndex = 106;
			this.tbFormAniQuality.TrackBar = false;
			this.tbFormAniQuality.Value = 100F;
			this.tbFormAniQuality.OnDataChanged += new System.EventHandler(this.tbFormAniQuality_Scroll);
			// 
			// tbFormAniDur
			// 
			this.tbFormAniDur.AnimateText = false;
			this.tbFormAniDur.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(72)))), ((int)(((byte)(123)))), ((int)(((byte)(197)))));
			this.tbFormAniDur.ColorSelected = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(218)))), ((int)(((byte)(118)))));
			this.tbFormAniDur.ColorTrackBar = null;
			this.tbFormAniDur.ColorTrackPicker = System.Drawing.Color.Empty;
			this.tbFormAniDur.Default = false;
			this.tbFormAniDur.Dragable = false;
			this.tbFormAniDur.DragData = null;
			this.tbFormAniDur.DrawBorder = true;
			this.tbFormAniDur.Dropable = false;
			this.tbFormAniDur.Editable = false;
			this.tbFormAniDur.GroupId = "";
			this.tbFormAniDur.Image = null;
			this.tbFormAniDur.InvokeParent = false;
			this.tbFormAniDur.Label = "";
			this.tbFormAniDur.LabelDisplay = WelroNex.Gui.LABELDISPLAY.TEXT;
			this.tbFormAniDur.LabelStrings = new[] {
					"0.5 sec",
					"1 sec",
					"1.5 sec",
					"2 sec"};
			this.tbFormAniDur.Location = new System.Drawing.Point(6, 88);
			this.tbFormAniDur.Maximum = 60F;
			this.tbFormAniDur.Minimum = 10F;
			this.tbFormAniDur.Name = "tbFormAniDur";
			this.tbFormAniDur.OverrideBaseColor = false;
			this.tbFormAniDur.OverrideSelectedColor = false;
			this.tbFormAniDur.OverrideTrackPickerColor = false;
			this.tbFormAniDur.RoundCorners = true;
			this.tbFormAniDur.Selected = false;
			this.tbFormAniDur.ShowLabel = false;
			this.tbFormAniDur.ShowRuler = true;
			this.tbFormAniDur.Size = new System.Drawing.Size(290, 30);
			this.tbFormAniDur.Snap = false;
			this.tbFormAniDur.TabIndex = 105;
			this.tbFormAniDur.TrackBar = false;
			this.tbFormAniDur.Value = 20F;
			this.tbFormAniDur.OnDataChanged += new System.EventHandler(this.TbFormAniDurScroll);
			// 
			// cbFormOnTop
			// 
			this.cbFormOnTop.AutoSize = true;
			this.cbFormOnTop.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
			this.cbFormOnTop.Location = new System.Drawing.Point(9, 25);
			this.cbFormOnTop.Name = "cbFormOnTop";
			this.cbFormOnTop.Size = new System.Drawing.Size(142, 18);
			this.cbFormOnTop.TabIndex = 108;
			this.cbFormOnTop.Text = "Show Always On Top";
			this.cbFormOnTop.UseVisualStyleBackColor = true;
			this.cbFormOnTop.CheckedChanged += new System.EventHandler(this.CbFormOnTopCheckedChanged);
			// 
			// cbFormMinStart
			// 
			this.cbFormMinStart.AutoSize = true;
			this.cbFormMinStart.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
			this.cbFormMinStart.Location = new System.Drawing.Point(9, 55);
			this.cbFormMinStart.Name = "cbFormMinStart";
			this.cbFormMinStart.Size = new System.Drawing.Size(232, 18);
			this.cbFormMinStart.TabIndex = 109;
			this.cbFormMinStart.Text = "Start Minimized Computer On Startup";
			this.cbFormMinStart.UseVisualStyleBackColor = true;
			this.cbFormMinStart.CheckedChanged += new System.EventHandler(this.CbFormMinStartCheckedChanged);
			// 
			// cbFormMinAlways
			// 
			this.cbFormMinAlways.AutoSize = true;
			this.cbFormMinAlways.Location = new System.Drawing.Point(27, 76);
			this.cbFormMinAlways.Name = "cbFormMinAlways";
			this.cbFormMinAlways.Size = new System.Drawing.Size(139, 18);
			this.cbFormMinAlways.TabIndex = 110;
			this.cbFormMinAlways.Text = "Start Always Minimized";
			this.cbFormMinAlways.UseVisualStyleBackColor = true;
			this.cbFormMinAlways.CheckedChanged += new System.EventHandler(this.CbFormMinAlwaysCheckedChanged);
			// 
			// OptionsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.cbFormMinAlways);
			this.Controls.Add(this.cbFormMinStart);
			this.Controls.Add(this.cbFormOnTop);
			this.Controls.Add(this.cbFormAniOn);
			this.Controls.Add(this.panelAniOptions);
			this.Controls.Add(this.label13);
			this.Controls.Add(this.checkBox1);
			this.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.Name = "OptionsForm";
			this.Size = new System.Drawing.Size(328, 335);
			this.panelAniOptions.ResumeLayout(false);
			this.panelAniOptions.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		
		#endregion
	}
}
