namespace WelroNex.TraceCore.Properties {
    
    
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
                    resourceMan = new global::System.Resources.ResourceManager("WelroNex.TraceCore.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static System.Drawing.Bitmap Performance_16 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Performance_16")));
            }
        }
        
        internal static System.Drawing.Bitmap statistic {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("statistic")));
            }
        }
        
        internal static System.Drawing.Bitmap palette {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("palette")));
            }
        }
        
        internal static System.Drawing.Bitmap ctxIco_options {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ctxIco_options")));
            }
        }
        
        internal static System.Drawing.Bitmap buy {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("buy")));
            }
        }
        
        internal static System.Drawing.Bitmap key_16 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("key_16")));
            }
        }
        
        internal static System.Drawing.Bitmap update_16 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("update_16")));
            }
        }
        
        internal static System.Drawing.Bitmap User_16 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("User_16")));
            }
        }
        
        internal static System.Drawing.Bitmap io_ico_16 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("io_ico_16")));
            }
        }
        
        internal static System.Drawing.Bitmap app_ico_16 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("app_ico_16")));
            }
        }
        
        internal static System.Drawing.Bitmap ctxIco_exit {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ctxIco_exit")));
            }
        }
        
        internal static System.Drawing.Bitmap cancel {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("cancel")));
            }
        }
        
        internal static System.Drawing.Bitmap check21 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("check21")));
            }
        }
        
        internal static System.Drawing.Bitmap stat_legend {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("stat_legend")));
            }
        }
        
        internal static System.Drawing.Bitmap time {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("time")));
            }
        }
        
        internal static System.Drawing.Bitmap refresh1 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("refresh1")));
            }
        }
    }
}
