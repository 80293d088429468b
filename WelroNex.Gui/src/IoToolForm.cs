using System.Drawing;
using System.Windows.Forms;
using WelroNex.Gfx.Preferences;

namespace WelroNex.Gui
{
    /// <summary>
    /// Borderless tool window in the theme's form colours. An IoHeader along the top shows Label
    /// and moves the window when dragged; subclasses bring their own controls in front of it and
    /// add their own close buttons.
    /// </summary>
    public class IoToolForm : Form
    {
        private IoHeader ioHeader;
        private Point grab = new Point(0, 0);

        public IoToolForm()
        {
            InitializeComponent();
        }

        public string Label
        {
            get { return ioHeader.Label; }
            set { ioHeader.Label = value; }
        }

        private void ioHeader_MouseMove(object sender, MouseEventArgs e)
        {
            // IoControl raises no MouseDown event, so the grab point is the last position seen
            // before the button went down.
            if (e.Button == MouseButtons.Left)
                Location = new Point(MousePosition.X - grab.X, MousePosition.Y - grab.Y);
            else
                grab = e.Location;
        }

        private void InitializeComponent()
        {
            this.ioHeader = new WelroNex.Gui.IoHeader();
            this.SuspendLayout();
            // 
            // ioHeader
            // 
            this.ioHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.ioHeader.Name = "ioHeader";
            this.ioHeader.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ioHeader_MouseMove);
            // 
            // IoToolForm
            // 
            this.BackColor = GaldeRioPreferences.colorFormBkg;
            this.ForeColor = GaldeRioPreferences.colorFormFrg;
            this.Controls.Add(this.ioHeader);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "IoToolForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}
