/*
 * Declares a public class whose only member is an empty parameterless constructor, so it holds no
 * state and does nothing when created.
 */
using System.Windows.Forms;

using WelroNex.Gfx.Geometry;
using WelroNex.Gfx.Colors;
using WelroNex.Gfx.Esthetics;
using WelroNex.Gfx;
using WelroNex.Gfx.Preferences;
using WelroNex.Gfx.Utils;
using WelroNex.Gfx.Globals;
using WelroNex.Gfx.Philosophy;
using WelroNex.Gfx.Alignment;

namespace WelroNex.Gui
{
    public class CertificatedListCtrls
    {
        public CertificatedListCtrls()
        {
        }
    }
}
