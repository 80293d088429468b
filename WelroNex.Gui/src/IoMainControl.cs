using System.Drawing;
using System.Windows.Forms;

namespace WelroNex.Gui
{
    /// <summary>
    /// Main view of a plug-in module. SideNavigator shows it in its MainView, lists it under Label
    /// and Icon, and links it to the module's side view through NavView.
    /// </summary>
    public class IoMainControl : UserControl
    {
        public string Label = "";
        public Image Icon = null;
        public IoSideControl NavView;
    }
}
