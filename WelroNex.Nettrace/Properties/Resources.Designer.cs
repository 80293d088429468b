namespace WelroNex.Nettrace.Properties {
    
    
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
                    resourceMan = new global::System.Resources.ResourceManager("WelroNex.Nettrace.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static string StrOlderVersion {
            get {
                return ResourceManager.GetString("StrOlderVersion");
            }
        }
        
        internal static string StrOlderVersionTitle {
            get {
                return ResourceManager.GetString("StrOlderVersionTitle");
            }
        }
        
        internal static string StrAlreadyRunning {
            get {
                return ResourceManager.GetString("StrAlreadyRunning");
            }
        }
        
        internal static string StrAlreadyRunningTitle {
            get {
                return ResourceManager.GetString("StrAlreadyRunningTitle");
            }
        }
    }
}
