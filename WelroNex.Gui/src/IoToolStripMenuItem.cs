/*
 * Draws a menu item whose Text carries markers: "-" is a separator line, "x" an empty slot, a
 * leading ">" adds side borders, a leading "<" makes a steel-blue header row, and a trailing
 * "(...)" becomes a red shortcut label. OnPaint paints the whole item red, decodes those markers
 * from Text, then draws the chosen background, borders and text. Fonts and brushes are fields
 * reused by every paint, and only the per-paint background brushes are created and disposed there.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;

namespace WelroNex.Gui
{
	public class IoToolStripMenuItem : ToolStripMenuItem
	{
		IContainer components;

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
			components = new Container();
		}

		public IoToolStripMenuItem()
		{
			this.InitializeComponent();
		}

		Font font = new Font("Verdana", 8);
		Font fontNormal = new Font("Verdana", 8, FontStyle.Regular);
		Font fontDefault = new Font("Verdana", 8, FontStyle.Bold);
		Font fontRed = new Font("Verdana", 7, FontStyle.Regular);
		Font fontGroup = new Font("Verdana", 6, FontStyle.Bold);

		SolidBrush brushFontSel = new SolidBrush(Color.Black);
		SolidBrush brushFont = new SolidBrush(Color.DimGray);
		SolidBrush brushFontRed = new SolidBrush(Color.Red);
		SolidBrush brushFontGroup = new SolidBrush(Color.White);
		SolidBrush brushGroup = new SolidBrush(Color.LightSteelBlue);

		Pen penSeperator = new Pen(new SolidBrush(Color.LightSteelBlue), 1);
		
		/// <summary>
		/// Does not call the base paint, so this drawing replaces the default menu item look.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			Brush bgBrush = new SolidBrush(Color.Red);
			e.Graphics.FillRectangle(bgBrush, new Rectangle(0, 0, this.Width, this.Height));
			bgBrush.Dispose();
			font = fontNormal;


e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
var typeFace = SystemInformation.MenuFont;

			SolidBrush bg = null;

			string task = Text;
			string key = "";
			Image image = null;

			bool selected = false;
			bool separator = false;
			bool empty = false;
			bool group = false;
			bool bgGroup = false;

			// Markers are compared against the whole Text, so "-" or "x" must stand alone.
			if (Text == "-") { separator = true; }
			if (Text == "x") { empty = true; }

			if (task.StartsWith(">")) { group = true; int l = task.Length; task = task.Substring(1, l - 1); task = "" + task + ""; }
			if (task.StartsWith("<"))
			{ bgGroup = true; int l = task.Length; task = task.Substring(1, l - 1); task = "" + task + ""; }

			// Splits off the shortcut and drops the closing character: "Open(Ctrl+O)" has length
			// 12 and "(" at 4, so key is Substring(5, 6) = "Ctrl+O" and task is "Open".
			int pos = task.IndexOf("(", 0, task.Length); if (pos != -1) { key = task.Substring(pos + 1, task.Length - pos - 2); task = task.Substring(0, pos); }

			// The six spaces indent the label from the item's left edge.
			task = "      " + task;
			// Empty slots stop here, after the red fill, before any brush exists that would need
			// disposing.
			if (empty) return;

			// A header row keeps its steel-blue fill even when selected, and otherwise selection
			// adds a translucent blue fill.
			if (bgGroup) { bg = new SolidBrush(Color.LightSteelBlue); }
			else if (this.Selected) { bg = new SolidBrush(Color.FromArgb(100, 0, 0, 255)); selected = true; }

			if (selected && Enabled) { e.Graphics.DrawString(task, font, brushFontSel, 0, 2); if (key.Length > 0) { e.Graphics.DrawString(key, fontRed, brushFontRed, 85, 2); /* painte alt key text */ } }
			// The drawing below is placed by Bounds, which is relative to the menu, so the origin
			// moves to the menu's corner.
			e.Graphics.TranslateTransform(-this.Bounds.Left, -this.Bounds.Top);
			if (selected && Text != " ") ;
			else if (bg != null) e.Graphics.FillRectangle(bg, this.Bounds);

			if (group)
			{
				e.Graphics.FillRectangle(brushGroup, this.Bounds.Left, this.Bounds.Top, 1, this.Bounds.Bottom - this.Bounds.Top);
				e.Graphics.FillRectangle(brushGroup, this.Bounds.Right - 1, this.Bounds.Top, 1, this.Bounds.Bottom - this.Bounds.Top);
			}

			if (separator) e.Graphics.DrawLine(penSeperator, new Point(this.Bounds.Left, this.Bounds.Top), new Point(this.Bounds.Right, this.Bounds.Top));
			else
			{
				if (this.Selected == false && Enabled) { e.Graphics.DrawString(task, font, brushFont, this.Bounds.Left, this.Bounds.Top + 2); if (key.Length > 0) { e.Graphics.DrawString(key, fontRed, brushFontRed, this.Bounds.Left + 85, this.Bounds.Top + 2); /* painte alt key text */ } }
				if (bgGroup) { e.Graphics.DrawString(task, fontGroup, brushFontGroup, this.Bounds.Left + -15, this.Bounds.Top); }
			}

			if (image != null) e.Graphics.DrawImage(image, this.Bounds.Left + 4, this.Bounds.Top + 2, 14, 14);
			if (bg != null) bg.Dispose();
		}
	}
}
