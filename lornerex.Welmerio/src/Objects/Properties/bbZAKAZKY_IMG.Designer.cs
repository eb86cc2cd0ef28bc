namespace lornerex.Welmerio.Objects.Properties {
    /// <summary>
    ///   Třída prostředků se silným typem pro vyhledávání lokalizovaných řetězců atd.
    /// </summary>
    // Tato třída byla generována automaticky nástrojem StronglyTypedResourceBuilder
    // pomocí nástroje ResGen nebo Visual Studio.
    // Chcete-li přidat nebo odebrat člena, upravte soubor .ResX a spusťte nástroj ResGen
    // s možností /str nebo znovu sestavte projekt ve Visual Studiu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class bbZAKAZKY_IMG {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal bbZAKAZKY_IMG() {
        }

        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("bb.Welmerio.bb.Welmerio.Objects.bbZAKAZKY_IMG", typeof(bbZAKAZKY_IMG).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        internal static System.Drawing.Bitmap cancelledv2 {
            get {
                object obj = ResourceManager.GetObject("cancelledv2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap checkmarkv2 {
            get {
                object obj = ResourceManager.GetObject("checkmarkv2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
