namespace Utility.Properties {
    /// <summary>
    ///   Strongly-typed access to the resources of Resources.resx, embedded as
    ///   "Utility.Properties.Resources.resources".
    /// </summary>
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Utility.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   郵便番号一覧 (Properties/KEN_ALL.csv)。1行が「7桁の郵便番号,都道府県,市区町村,町域」。
        /// </summary>
        internal static string KEN_ALL {
            get {
                return ResourceManager.GetString("KEN_ALL", resourceCulture);
            }
        }
    }
}
