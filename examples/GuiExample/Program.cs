using System;
using System.Drawing;
using System.Windows.Forms;
using WelroNex.Gui;
using WelroNex.Gui.Global;

namespace GuiExample
{
	/// <summary>
	/// Shows the Gui controls the meter does not use: IoSplash while starting, SideNavigator with a
	/// plug-in module from Plugins/, IoToolGroup, IoToogleButton, dragging between two
	/// IoObjectLists, IoToolStripMenuItem and the ioMenuItems ContextMenu.
	/// </summary>
	public class Program
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();

			Bitmap image = new Bitmap(320, 120);
			using (Graphics g = Graphics.FromImage(image))
			{
				g.Clear(Color.SteelBlue);
				g.DrawString("GuiExample", new Font("Arial", 20, FontStyle.Bold), Brushes.White, 80, 30);
			}

			// SideNavigator reports its plug-in loading to this splash, which fades out and closes
			// once the form is built.
			IoSplash splash = new IoSplash(image);
			IoGlobalItems.Splash = splash;
			splash.OnStop += delegate { splash.BeginInvoke(new MethodInvoker(splash.Close)); };
			splash.start();
			splash.Status("Starting...", 0);

			ExampleForm form = new ExampleForm();

			IoGlobalItems.Splash = null;
			splash.stop();
			Application.Run(form);
		}
	}
}
