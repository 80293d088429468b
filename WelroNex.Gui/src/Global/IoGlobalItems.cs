/*
 * Exposes a drag item and a splash as public static fields, both null until some code assigns
 * them, so every user of the class reads and writes the same two values.
 */
using WelroNex.Gfx.Geometry;
using WelroNex.Gfx.Colors;
using WelroNex.Gfx.Esthetics;
using WelroNex.Gfx;
using WelroNex.Gfx.Preferences;
using WelroNex.Gfx.Utils;
using WelroNex.Gfx.Globals;
using WelroNex.Gfx.Philosophy;
using WelroNex.Gfx.Alignment;

namespace WelroNex.Gui.Global
{
    public class IoGlobalItems
    {
        public static IoDragItem dragItem = null;
        public static IoSplash Splash = null;
    }
}
