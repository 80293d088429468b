namespace WelroNex.Gui.Properties {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("WelroNex.Gui.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static System.Drawing.Bitmap navigate_down2 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("navigate_down2")));
            }
        }
        
        internal static System.Drawing.Bitmap navigate_up2 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("navigate_up2")));
            }
        }
    }
}
