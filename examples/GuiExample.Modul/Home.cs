using System.Windows.Forms;
using WelroNex.Gui;

namespace GuiExample.Modul
{
	/// <summary>
	/// The module's side view, shown in the navigator.
	/// </summary>
	public class Home_Nav : IoSideControl
	{
		public Home_Nav()
		{
			Controls.Add(new Label { Text = "Home navigation", Dock = DockStyle.Top });
		}
	}

	/// <summary>
	/// The module's main view, shown in the navigator's MainView.
	/// </summary>
	public class Home_Main : IoMainControl
	{
		public Home_Main()
		{
			Label = "Home";
			Controls.Add(new Label { Text = "Home module, main view", Dock = DockStyle.Top });
		}
	}
}
