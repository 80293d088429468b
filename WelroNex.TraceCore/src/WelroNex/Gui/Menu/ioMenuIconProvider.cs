using System.Drawing;
using WelroNex.AppCore;

namespace WelroNex.Gui.Menu
{
	/// <summary>
	/// The images ioMenuItems draws its close row and selection with, loaded from ui/default.
	/// </summary>
	public class ioMenuIconProvider
	{
		public Image imgHead = Image.FromFile(IoAppSettings.imgPath + "menu_head.png");
		public Image imgTitle = Image.FromFile(IoAppSettings.imgPath + "menu_title.png");
		public Image imgClose = Image.FromFile(IoAppSettings.imgPath + "menu_close.png");
		public Image imgCloseOver = Image.FromFile(IoAppSettings.imgPath + "menu_close_over.png");
		public Image imgSel = Image.FromFile(IoAppSettings.imgPath + "menu_sel.png");
	}
}
