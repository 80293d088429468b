using System.Windows.Forms;

namespace WelroNex.Gui
{
    /// <summary>
    /// Base of the option pages (network, form and colour options).
    /// </summary>
    public class IoView : UserControl
    {
    }
}
