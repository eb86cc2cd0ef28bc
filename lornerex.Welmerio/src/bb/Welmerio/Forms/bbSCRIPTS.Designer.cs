namespace lornerex.Welmerio.bb.Welmerio.Forms {
    /// <summary>
    ///   Třída zdrojů se silnými typy pro vyhledávání lokalizovaných řetězců apod.
    /// </summary>
    // Tato třída byla automaticky generována třídou StronglyTypedResourceBuilder
    // pomocí programu jako ResGen nebo Visual Studio.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class bbSCRIPTS {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal bbSCRIPTS() {
        }

        
        /// <summary>
        ///   Vrací instanci ResourceManager jménem používanou touto třídou.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("bb.Welmerio.bb.Welmerio.Forms.bbSCRIPTS", typeof(bbSCRIPTS).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Nahradí vlastnost CurrentUICulture aktuálního vlákna pro všechna
        ///   vyhledávání prostředků pomocí silně typovaných tříd datových prostředků.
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

        internal static string Script1 {
            get {
                return ResourceManager.GetString(a.cz.닝닉(), resourceCulture);
            }
        }
        
        internal static string Script2 {
            get {
                return ResourceManager.GetString(a.cz.닝뉪(), resourceCulture);
            }
        }
    }
}
