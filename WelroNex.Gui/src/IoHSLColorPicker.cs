/*
 * Lets the user pick a color with hue (0–360), saturation and lightness (0–100) sliders beside a
 * preview panel. Each slider's handler recolors the tracks of the sliders after it, then rebuilds
 * the color from all three, so a hue change refreshes every track while a lightness change only
 * recolors its own thumb. Rebuilt and set colors both go through SelectedColor, which raises
 * OnColorChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WelroNex.Gfx.Colors;

namespace WelroNex.Gui
{
	public class IoHSLColorPicker : IoView
	{
		Color selectedColor;
		IContainer components;
		Panel pPrev;
		IoSlider ioSliderHue;
		IoSlider ioSliderSat;
		IoSlider ioSliderLum;

		public event EventHandler OnColorChanged;
		/// <summary>
		/// Raises OnColorChanged with null args on every assignment, even when the value is
		/// unchanged.
		/// </summary>
		public Color SelectedColor { get { return selectedColor; } set { selectedColor = value; if (OnColorChanged != null) OnColorChanged(this, null); } }

		public IoHSLColorPicker()
		{
			this.InitializeComponent();

			// Syncs the track colors and the preview with the initial slider values (hue 3,
			// saturation 100, lightness 50).
			ioSliderHue_OnDataChanged(null, null);
		}

		void ioSliderHue_OnDataChanged(object sender, EventArgs e)
		{
			ioSliderHue.ColorTrackPicker = (new HSL((float)ioSliderHue.Value, 1, 0.5f)).RGB;
			calcSatSlider(); calcLumSlider(); calcColor();
		}
		void ioSliderSat_OnDataChanged(object sender, EventArgs e)
		{
			ioSliderSat.ColorTrackPicker = (new HSL(ioSliderHue.Value, (float)ioSliderSat.Value / 100, 0.5f)).RGB;
			calcLumSlider(); calcColor();
		}
		void ioSliderLum_OnDataChanged(object sender, EventArgs e)
		{
			ioSliderLum.ColorTrackPicker = (new HSL(ioSliderHue.Value, (float)ioSliderSat.Value / 100, (float)ioSliderLum.Value / 100)).RGB;
			calcColor();
		}

		void calcSatSlider()
		{
			ioSliderSat.ColorTrackBar = new Color[] { (new HSL(ioSliderHue.Value, 0, 0.5f)).RGB, (new HSL(ioSliderHue.Value, 1, 0.5f)).RGB };
			ioSliderSat.ColorTrackPicker = (new HSL(ioSliderHue.Value, (float)ioSliderSat.Value / 100, 0.5f)).RGB;
		}

		void calcLumSlider()
		{
			ioSliderLum.ColorTrackBar = (new Color[] { (new HSL(ioSliderHue.Value, (float)ioSliderSat.Value / 100, 0)).RGB, (new HSL(ioSliderHue.Value, (float)ioSliderSat.Value / 100, 0.5f)).RGB, (new HSL(ioSliderHue.Value, (float)ioSliderSat.Value / 100, 1)).RGB });
			ioSliderLum.ColorTrackPicker = (new HSL(ioSliderHue.Value, (float)ioSliderSat.Value / 100, (float)ioSliderLum.Value / 100)).RGB;
		}

		void calcColor()
		{
			// Scales saturation and lightness to 0–1 while hue stays in degrees, so sliders at
			// 200, 100, 50 give HSL(200, 1, 0.5).
			SelectedColor = (new HSL((float)ioSliderHue.Value / 1, (float)ioSliderSat.Value / 100, (float)ioSliderLum.Value / 100)).RGB;
			pPrev.BackColor = SelectedColor;
		}

		public void SetColor(Color color)
		{
			// Forces full opacity before the color is split into slider values and stored.
			color = Color.FromArgb(255, color);
			
			ioSliderHue.Value = color.GetHue();
			ioSliderSat.Value = color.GetSaturation() * 100;
			ioSliderLum.Value = color.GetBrightness() * 100;

			this.SelectedColor = color;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		void InitializeComponent()
		{
			this.pPrev = new Panel();
			this.ioSliderHue = new IoSlider();
			this.ioSliderSat = new IoSlider();
			this.ioSliderLum = new IoSlider();
			this.SuspendLayout();

			this.pPrev.BorderStyle = BorderStyle.FixedSingle;
			this.pPrev.Location = new Point(3, 3);
			this.pPrev.Name = "pPrev";
			this.pPrev.Size = new Size(50, 50);
			this.pPrev.TabIndex = 0;

			this.ioSliderHue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.ioSliderHue.AnimateText = false;
			this.ioSliderHue.ColorBase = Color.DimGray;
			this.ioSliderHue.ColorSelected = Color.SkyBlue;
			this.ioSliderHue.ColorTrackBar = new Color[] { Color.Red, Color.Yellow, Color.Lime, Color.Cyan, Color.Blue, Color.Magenta, Color.Red };
			this.ioSliderHue.ColorTrackPicker = Color.Red;
			this.ioSliderHue.Default = false;
			this.ioSliderHue.Dragable = false;
			this.ioSliderHue.Dropable = false;
			this.ioSliderHue.Editable = false;
			this.ioSliderHue.GroupId = "";
			this.ioSliderHue.Image = null;
			this.ioSliderHue.Label = "";
			this.ioSliderHue.LabelDisplay = LABELDISPLAY.TEXT;
			this.ioSliderHue.LabelStrings = null;
			this.ioSliderHue.Location = new Point(59, 3);
			this.ioSliderHue.Maximum = 360f;
			this.ioSliderHue.Minimum = 0f;
			this.ioSliderHue.Name = "ioSliderHue";
			this.ioSliderHue.OverrideBaseColor = true;
			this.ioSliderHue.OverrideSelectedColor = false;
			this.ioSliderHue.OverrideTrackPickerColor = true;
			this.ioSliderHue.Selected = false;
			this.ioSliderHue.ShowLabel = false;
			this.ioSliderHue.ShowRuler = false;
			this.ioSliderHue.Size = new Size(192, 13);
			this.ioSliderHue.Snap = false;
			this.ioSliderHue.TabIndex = 1;
			this.ioSliderHue.TrackBar = true;
			this.ioSliderHue.Value = 3f;
			this.ioSliderHue.OnDataChanged += new EventHandler(this.ioSliderHue_OnDataChanged);

			this.ioSliderSat.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.ioSliderSat.AnimateText = false;
			this.ioSliderSat.ColorBase = Color.DimGray;
			this.ioSliderSat.ColorSelected = Color.SkyBlue;
			this.ioSliderSat.ColorTrackBar = new Color[] { Color.Silver, Color.Red };
			this.ioSliderSat.ColorTrackPicker = Color.Red;
			this.ioSliderSat.Default = false;
			this.ioSliderSat.Dragable = false;
			this.ioSliderSat.Dropable = false;
			this.ioSliderSat.Editable = false;
			this.ioSliderSat.GroupId = "";
			this.ioSliderSat.Image = null;
			this.ioSliderSat.Label = "";
			this.ioSliderSat.LabelDisplay = LABELDISPLAY.TEXT;
			this.ioSliderSat.LabelStrings = null;
			this.ioSliderSat.Location = new Point(59, 21);
			this.ioSliderSat.Maximum = 100f;
			this.ioSliderSat.Minimum = 0f;
			this.ioSliderSat.Name = "ioSliderSat";
			this.ioSliderSat.OverrideBaseColor = true;
			this.ioSliderSat.OverrideSelectedColor = false;
			this.ioSliderSat.OverrideTrackPickerColor = true;
			this.ioSliderSat.Selected = false;
			this.ioSliderSat.ShowLabel = false;
			this.ioSliderSat.ShowRuler = false;
			this.ioSliderSat.Size = new Size(192, 12);
			this.ioSliderSat.Snap = false;
			this.ioSliderSat.TabIndex = 2;
			this.ioSliderSat.TrackBar = true;
			this.ioSliderSat.Value = 100f;
			this.ioSliderSat.OnDataChanged += new EventHandler(this.ioSliderSat_OnDataChanged);

			this.ioSliderLum.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.ioSliderLum.AnimateText = false;
			this.ioSliderLum.ColorBase = Color.DimGray;
			this.ioSliderLum.ColorSelected = Color.SkyBlue;
			this.ioSliderLum.ColorTrackBar = new Color[] { Color.Black, Color.Red, Color.White };
			this.ioSliderLum.ColorTrackPicker = Color.Red;
			this.ioSliderLum.Default = false;
			this.ioSliderLum.Dragable = false;
			this.ioSliderLum.Dropable = false;
			this.ioSliderLum.Editable = false;
			this.ioSliderLum.GroupId = "";
			this.ioSliderLum.Image = null;
			this.ioSliderLum.Label = "";
			this.ioSliderLum.LabelDisplay = LABELDISPLAY.TEXT;
			this.ioSliderLum.LabelStrings = null;
			this.ioSliderLum.Location = new Point(59, 39);
			this.ioSliderLum.Maximum = 100f;
			this.ioSliderLum.Minimum = 0f;
			this.ioSliderLum.Name = "ioSliderLum";
			this.ioSliderLum.OverrideBaseColor = true;
			this.ioSliderLum.OverrideSelectedColor = false;
			this.ioSliderLum.OverrideTrackPickerColor = true;
			this.ioSliderLum.Selected = false;
			this.ioSliderLum.ShowLabel = false;
			this.ioSliderLum.ShowRuler = false;
			this.ioSliderLum.Size = new Size(192, 12);
			this.ioSliderLum.Snap = false;
			this.ioSliderLum.TabIndex = 3;
			this.ioSliderLum.TrackBar = true;
			this.ioSliderLum.Value = 50f;
			this.ioSliderLum.OnDataChanged += new EventHandler(this.ioSliderLum_OnDataChanged);

			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.ioSliderLum);
			this.Controls.Add(this.ioSliderSat);
			this.Controls.Add(this.ioSliderHue);
			this.Controls.Add(this.pPrev);
			this.Name = "IoHSLColorPicker";
			this.Size = new Size(254, 58);
			this.ResumeLayout(false);
		}
	}
}
