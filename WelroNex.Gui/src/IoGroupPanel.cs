using System;
using System.Windows.Forms;

namespace WelroNex.Gui
{
    /// <summary>
    /// One group of an IoObjectList: the header ioButton1 along the top shows the group name and
    /// toggles Expanded when clicked; the items sit below it as IoObjectList.initList places them.
    /// </summary>
    public class IoGroupPanel : IoPanel
    {
        public IoGroupHeader ioButton1;

        private int columns = 1;
        private bool expanded = true;

        public IoGroupPanel()
        {
            InitializeComponent();
        }

        public int Columns
        {
            get { return columns; }
            set { columns = value; }
        }

        /// <summary>
        /// Collapsed, the panel shrinks to its header; the header's arrow follows the state.
        /// </summary>
        public bool Expanded
        {
            get { return expanded; }
            set
            {
                expanded = value;
                ioButton1.changeIcon(value);
                performResize();
            }
        }

        /// <summary>
        /// Height is the header plus the item rows below it, or the header alone when collapsed.
        /// </summary>
        public void performResize()
        {
            int height = ioButton1.Height;
            if (expanded)
            {
                foreach (Control item in Controls)
                {
                    if (item.Bottom > height)
                        height = item.Bottom;
                }
            }
            Height = height;
        }

        /// <summary>
        /// The items belong to the IoObjectList, which disposes them itself (Clear, Remove) and
        /// puts them into new group panels when it rebuilds, so they are let go first.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                while (Controls.Count > 1)
                    Controls.RemoveAt(1);
            }
            base.Dispose(disposing);
        }

        private void ioButton1_Click(object sender, EventArgs e)
        {
            Expanded = !expanded;
        }

        private void InitializeComponent()
        {
            this.ioButton1 = new WelroNex.Gui.IoGroupHeader();
            this.SuspendLayout();
            // 
            // ioButton1
            // 
            this.ioButton1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ioButton1.Name = "ioButton1";
            this.ioButton1.Click += new System.EventHandler(this.ioButton1_Click);
            // 
            // IoGroupPanel
            // 
            this.Controls.Add(this.ioButton1);
            this.Name = "IoGroupPanel";
            this.ResumeLayout(false);
        }
    }
}
