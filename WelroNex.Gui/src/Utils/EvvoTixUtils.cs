/*
 * Walks up a control's Parent chain to the nearest ancestor whose runtime type is exactly the
 * given type, so derived types do not match. It logs to the console and returns null when the
 * chain ends or no match lies within 90 levels.
 */
using System;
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

namespace WelroNex.Gui.Utils
{
    public class EvvoTixUtils
    {
        public static Control findParentControl(Control parent, Type type)
        {
            try
            {
                int x = 0;
                Control parentB = parent;
                while (x < 100)
                {
                    x++;
                    // Example: for a button in a panel in a form, asking for the form's type moves
                    // to the panel, then breaks and returns the form.
                    if (parentB.Parent.GetType() == type)
                    {
                        break;
                    }
                    else
                    {
                        parentB = parentB.Parent;
                    }
                }
                if (x > 90) { Console.WriteLine("PERFORMANCE WARING - 'FIND PARENT CONTROL'"); return null; }
                return parentB.Parent;
            }
            catch { Console.WriteLine("FAILED - 'FIND PARENT CONTROL'"); return null; }

        }
    }
}
