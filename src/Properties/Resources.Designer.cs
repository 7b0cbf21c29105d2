namespace QualeNia.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder が ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("QualeNia.Properties.Resources", typeof(Resources).Assembly);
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
        ///   artspira に類似した System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static global::System.Drawing.Icon artspira {
            get {
                object obj = ResourceManager.GetObject("artspira", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   BOL に類似した System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static global::System.Drawing.Icon BOL {
            get {
                object obj = ResourceManager.GetObject("BOL", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   BU_icon_32bit に類似した System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static global::System.Drawing.Icon BU_icon_32bit {
            get {
                object obj = ResourceManager.GetObject("BU_icon_32bit", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   cc に類似した System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static global::System.Drawing.Icon cc {
            get {
                object obj = ResourceManager.GetObject("cc", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   downloadApp に類似した System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static global::System.Drawing.Icon downloadApp {
            get {
                object obj = ResourceManager.GetObject("downloadApp", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   downloadApp_FineReader に類似した System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static global::System.Drawing.Icon downloadApp_FineReader {
            get {
                object obj = ResourceManager.GetObject("downloadApp_FineReader", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   downloadApp_PDFTransformer に類似した System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static global::System.Drawing.Icon downloadApp_PDFTransformer {
            get {
                object obj = ResourceManager.GetObject("downloadApp_PDFTransformer", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   DownloadLink に類似した System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static global::System.Drawing.Icon DownloadLink {
            get {
                object obj = ResourceManager.GetObject("DownloadLink", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   downloadSoftwareIcon に類似した System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static global::System.Drawing.Icon downloadSoftwareIcon {
            get {
                object obj = ResourceManager.GetObject("downloadSoftwareIcon", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   ews に類似した System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static global::System.Drawing.Icon ews {
            get {
                object obj = ResourceManager.GetObject("ews", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   general_icon_32bit に類似した System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static global::System.Drawing.Icon general_icon_32bit {
            get {
                object obj = ResourceManager.GetObject("general_icon_32bit", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   htmlman に類似した System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static global::System.Drawing.Icon htmlman {
            get {
                object obj = ResourceManager.GetObject("htmlman", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   mobilelink に類似した System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static global::System.Drawing.Icon mobilelink {
            get {
                object obj = ResourceManager.GetObject("mobilelink", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   mymio に類似した System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static global::System.Drawing.Icon mymio {
            get {
                object obj = ResourceManager.GetObject("mymio", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   OmniJoin に類似した System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static global::System.Drawing.Icon OmniJoin {
            get {
                object obj = ResourceManager.GetObject("OmniJoin", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   regiNew に類似した System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static global::System.Drawing.Icon regiNew {
            get {
                object obj = ResourceManager.GetObject("regiNew", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   special_site に類似した System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static global::System.Drawing.Icon special_site {
            get {
                object obj = ResourceManager.GetObject("special_site", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   supply に類似した System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static global::System.Drawing.Icon supply {
            get {
                object obj = ResourceManager.GetObject("supply", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   support に類似した System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static global::System.Drawing.Icon support {
            get {
                object obj = ResourceManager.GetObject("support", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   unInstall に類似した System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static global::System.Drawing.Icon unInstall {
            get {
                object obj = ResourceManager.GetObject("unInstall", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   WebCnnct に類似した System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static global::System.Drawing.Icon WebCnnct {
            get {
                object obj = ResourceManager.GetObject("WebCnnct", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
    }
}
