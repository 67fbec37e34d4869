namespace daldenia.PSFontManageLib.Properties {
    using System;
    
    
    /// <summary>
    ///   厳密に型指定されたリソース クラスなどを検索するためのメソッドを持つ、
    ///   リソースを検索するための強く型付けされたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、
    // /str オプションと共に ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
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
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("daldenia.PSFontManageLib.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        ///   すべてのリソース参照に対してこのオーバーライドを使用するのは、
        ///   現在のスレッドの CurrentUICulture プロパティを
        ///   現在作成されたリソース クラスに設定するためです。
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
        ///   System.Byte[] に型指定された VELROMEX_Gothic_Regular に類似したローカライズされたリソースを検索します。
        /// </summary>
        internal static byte[] VELROMEX_Gothic_Regular {
            get {
                object obj = ResourceManager.GetObject("VELROMEX_Gothic_Regular", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   System.Byte[] に型指定された VELROMEX_RGothic_Regular に類似したローカライズされたリソースを検索します。
        /// </summary>
        internal static byte[] VELROMEX_RGothic_Regular {
            get {
                object obj = ResourceManager.GetObject("VELROMEX_RGothic_Regular", resourceCulture);
                return ((byte[])(obj));
            }
        }
    }
}
