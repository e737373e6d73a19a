namespace DataGetter.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスと、
    // ResGen または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されるキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DataGetter.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースの
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   _ のようなローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap bm_ref_ {
            get {
                object obj = ResourceManager.GetObject("bm_ref_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   0 のようなローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap bm_ref0 {
            get {
                object obj = ResourceManager.GetObject("bm_ref0", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   1 のようなローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap bm_ref1 {
            get {
                object obj = ResourceManager.GetObject("bm_ref1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   2 のようなローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap bm_ref2 {
            get {
                object obj = ResourceManager.GetObject("bm_ref2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   3 のようなローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap bm_ref3 {
            get {
                object obj = ResourceManager.GetObject("bm_ref3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   4 のようなローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap bm_ref4 {
            get {
                object obj = ResourceManager.GetObject("bm_ref4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   5 のようなローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap bm_ref5 {
            get {
                object obj = ResourceManager.GetObject("bm_ref5", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   6 のようなローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap bm_ref6 {
            get {
                object obj = ResourceManager.GetObject("bm_ref6", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   7 のようなローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap bm_ref7 {
            get {
                object obj = ResourceManager.GetObject("bm_ref7", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   8 のようなローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap bm_ref8 {
            get {
                object obj = ResourceManager.GetObject("bm_ref8", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   9 のようなローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap bm_ref9 {
            get {
                object obj = ResourceManager.GetObject("bm_ref9", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
