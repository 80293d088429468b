/*
 * Plain data holder pairing a module's name and image with its side control and main control.
 */
using System.Drawing;

namespace WelroNex.Gui
{
        public class ModulItem : object
        {
            public string name;
            public Image image;
            public IoSideControl navCtrl;
            public IoMainControl mainCtrl;

        }

    }
