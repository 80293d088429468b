/*
 * Builds a module switcher from plugin assemblies: getPlugins scans the Plugins folder beside the
 * executable, creates public classes whose names carry _Nav or _Main, and keeps each assembly
 * yielding both as a ModulItem with the two views linked. refresh, run from the constructor, turns
 * that list into 24 px toggle buttons tagged with their index and opens the module named Home.
 * btn_Click uses the index to load the module's nav view into sideNavContainer1, its main view
 * into the host's MainView and its icon into the header, which pictureBox1_Paint draws scaled
 * above a shadow.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Resources;
using WelroNex.Gui.Global;

using WelroNex.Gui;

namespace WelroNex.Gui
{
    /// <summary>
    /// Summary description for SideNavigator.
    /// </summary>
    public partial class SideNavigator : System.Windows.Forms.UserControl
    {

        /// <summary>
        /// Holds ModulItem entries; a button's Tag is its index here, so the list and the buttons
        /// must be rebuilt together, as refresh does.
        /// </summary>
        public ArrayList modules = new ArrayList();
        /// <summary>
        /// The nav control now shown in sideNavContainer1, handed over as the one to replace on
        /// each switch.
        /// </summary>
        private Control activeControl;

        /// <summary>
        /// The container of the hosting form's main area, where a module's main view is shown.
        /// The host sets it, as IoSideControl.MainView is set.
        /// </summary>
        public SideNavContainer MainView;


        public SideNavigator()
        {
            System.Console.WriteLine("LOAD PLUGINS1");
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Any failure while loading, such as a missing Plugins folder or no modules, is
            // swallowed so the control still constructs.
            try
            {
                refresh();
            }
            catch
            {
            }

            System.Console.WriteLine("LOAD PLUGINS2");

        }




        #region Component Designer generated code

        public void getPlugins(string folder)
        {
            string[] files = System.IO.Directory.GetFiles(folder, "*.dll");
            modules = new ArrayList();
            float x = 0;
            string status = "Loading...";
            // Progress is reported before the file is counted, so four files report 0, 25, 50 and
            // 75 percent.
            foreach (string s in files)
            {
                if (IoGlobalItems.Splash != null)
                    IoGlobalItems.Splash.Status(status, (x / files.Length) * 100);
                x++;
                try
                {
                    // Tested case-sensitively on the full path, folder included.
                    if (s.Contains("Modul"))
                    {
                        Assembly a = Assembly.LoadFile(s);
                        ModulItem mi = new ModulItem();
                        mi.name = a.GetName().Name;

                        System.Type[] b = a.GetTypes();

                        for (int i = 0; i < b.Length; i++)
                        {
                            Type t = b[i];
                            // Each matching type is created through its parameterless constructor;
                            // if that throws, the catch below drops the rest of the file.
                            if (t.IsClass == true && t.IsNotPublic == false)
                            {
                                if (t.Name.Contains("_Nav") || t.Name.Contains("_Main"))
                                {
                                    status = "Loading: " + t.Name;
                                    if (IoGlobalItems.Splash != null)
                                        IoGlobalItems.Splash.Status(status, (x / files.Length) * 100);
                                    object o0 = System.Activator.CreateInstance(t);
                                    System.Console.WriteLine("-> Load: " + s);
                                    System.Console.WriteLine(o0.ToString());
                                    // Sorting goes by the instance's ToString, which is the full
                                    // type name unless overridden, with _Nav tested first; a wrong
                                    // base type makes the cast throw. A later match of the same
                                    // kind replaces an earlier one.
                                    if (o0.ToString().Contains("_Nav"))
                                        mi.navCtrl = (IoSideControl)o0;
                                    else if (o0.ToString().Contains("_Main"))
                                    {
                                        mi.mainCtrl = (IoMainControl)o0;
                                        // The main control's Label replaces the assembly name as
                                        // the module and button name.
                                        mi.name = ((IoMainControl)o0).Label;
                                        if (((IoMainControl)o0).Icon != null)
                                            mi.image = ((IoMainControl)o0).Icon;
                                    }
                                    else
                                    {
                                        o0 = null;
                                        Console.WriteLine("UNLESS: " + t.Name);
                                    }
                                }
                            }
                        }

                        // Only assemblies yielding both views become modules, each view getting a
                        // reference to the other.
                        if (mi.mainCtrl != null && mi.navCtrl != null)
                        {
                            mi.mainCtrl.NavView = mi.navCtrl;
                            mi.navCtrl.MainView = mi.mainCtrl;
                            modules.Add(mi);
                        }
                    }
                }
                catch (System.Exception e)
                {
                    System.Console.WriteLine(e);
                }
            }
        }


        private void btnRefresh_Click(object sender, EventArgs e)
        {
            refresh();
        }
        private void refresh()
        {
            string assemblyLocation = Application.ExecutablePath;
            string pathPlugins = Path.Combine(Path.GetDirectoryName(assemblyLocation), "Plugins");
            getPlugins(pathPlugins);
            Console.WriteLine();
            pBtns.Controls.Clear();
            pBtns.Dock = DockStyle.Bottom;
            // Buttons are 24 px high and stacked from the top of the bottom-docked panel, which is
            // sized to hold them all.
            pBtns.Height = modules.Count * 24;
            for (int i = 0; i < modules.Count; i++)
            {
                IoToogleButton t = new IoToogleButton();
                t.Anchor = (((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right));
                t.Location = new Point(0, i * 24);
                t.Size = new Size(pBtns.Width, 24);
                t.Tag = i;
                t.Label = ((ModulItem)modules[i]).name;
                t.Click += new EventHandler(btn_Click);
                // A non-Bitmap image makes the cast throw, and the button is left without an
                // image.
                try { t.Image = (Bitmap)((ModulItem)modules[i]).image; }
                catch { };
                pBtns.Controls.Add(t);
            }

            // Needs at least one module, or this index throws. The Home module is shown first and
            // its nav becomes active. Without one nothing is loaded, yet the first module's nav
            // still becomes active.
            activeControl = ((ModulItem)modules[0]).navCtrl;
            for (int i = 0; i < modules.Count; i++)
            {
                // The name match is exact and case-sensitive, and only the first Home module is
                // opened.
                if (((ModulItem)modules[i]).name == "Home")
                {
                    sideNavContainer1.loadControl(activeControl, ((ModulItem)modules[i]).navCtrl, false, false);
                    MainView.loadControl(((ModulItem)modules[i]).mainCtrl);
                    activeControl = ((ModulItem)modules[i]).navCtrl;
                    return;
                }
            }
        }

        private void btn_Click(object sender, EventArgs e)
        {

            // Tag holds the module index set in refresh.
            int id = Convert.ToInt32(((IoToogleButton)sender).Tag);
            // A module without an icon leaves the previous header image in place.
            if (((ModulItem)modules[id]).image != null)
                pictureBox1.Image = ((ModulItem)modules[id]).image;
            sideNavContainer1.loadControl(activeControl, ((ModulItem)modules[id]).navCtrl, false, false);
            MainView.loadControl(((ModulItem)modules[id]).mainCtrl);

            // Updated last, so the next switch replaces the view just loaded.
            activeControl = ((ModulItem)modules[id]).navCtrl;
        }

        #region Visual Designer

        private void button3_Click(object sender, EventArgs e)
        {

        }

        private void button1_Click(object sender, EventArgs e)
        {

        }

        #endregion

        /*
         * Window functions
         */
        private void ioPageHeader1_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking the header restores the application's first open form to its normal
            // window state.
            Application.OpenForms[0].WindowState = FormWindowState.Normal;
        }

        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            // An 8 px band at y 66, fading downward from half-transparent black to clear along the
            // bottom of the 74 px header.
            Rectangle r = new Rectangle(0, 66, this.Width, 8);
            Brush b = new LinearGradientBrush(r, Color.FromArgb(128, 0, 0, 0), Color.FromArgb(0, 0, 0, 0), 90f);
            // BackColor is the preferences colour unless OverrideColor is set.
            e.Graphics.Clear(BackColor);
            if (pictureBox1.Image != null)
            {
                int rw = pictureBox1.Image.Width;
                int rh = pictureBox1.Image.Height;
                // Scales to 60 px tall with the aspect kept and centres horizontally: 120 by 40
                // becomes 180 by 60.
                rw = 60 * rw / rh;
                e.Graphics.DrawImage(pictureBox1.Image, pictureBox1.Width / 2 - rw / 2, 3, rw, 60);
            }
            e.Graphics.FillRectangle(b, r);
            b.Dispose();
        }

        #endregion
    }
}
