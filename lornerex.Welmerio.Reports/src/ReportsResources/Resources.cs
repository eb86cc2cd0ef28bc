namespace ReportsResources {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        
        /// <summary>
        /// Built on the first read of ResourceManager and kept for the life of the process. Nothing
        /// in this class resets it to null afterwards.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Stays null until Culture is set. While it is null, every lookup below follows the
        /// calling thread's CurrentUICulture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// Every member is static, so an instance carries no state and constructing one adds
        /// nothing.
        /// </summary>
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // This check takes no lock. Two threads arriving together may each build a
                // manager, and the later assignment is the one kept. Both are built from the same
                // base name and assembly, so lookups return the same resources either way.
                if ((resourceMan == null)) {
                    // The base name must match the manifest resource name embedded in this
                    // assembly exactly, including case. If no such resources exist, this
                    // constructor does not throw; the first lookup throws
                    // MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("춧.춌", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            // The value lives in a static field, so it applies to every thread and every later
            // lookup in the process, not just the caller's thread. Setting it back to null returns
            // each thread to its own CurrentUICulture.
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] BinaryData() {
            // The lookup falls back from the given culture through its parent cultures to the
            // neutral resources. A key found in none of them gives null.
            object tmp = ResourceManager.GetObject(a.bm.춺췢(), resourceCulture);
            // A null result casts to a null array instead of throwing. An entry of any other type
            // throws InvalidCastException here.
            return ((byte[])(tmp));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Image01() {
            // Every image accessor follows this pattern: it reads its key from a.bm and casts the
            // result to Bitmap. A key missing in every culture returns null, and an entry that is
            // not a bitmap throws InvalidCastException. Callers should allow for null before
            // drawing.
            object obj = ResourceManager.GetObject(a.bm.춺췶(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Image02() {
            // All the image entries share one type, so pairing an accessor with the wrong a.bm key
            // still compiles and runs without error. The only visible effect is that a different
            // picture is shown.
            object obj = ResourceManager.GetObject(a.bm.춺춼(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Image03() {
            object obj = ResourceManager.GetObject(a.bm.춺췸(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Image04() {
            object obj = ResourceManager.GetObject(a.bm.춺춥(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string VersionText() {
            // GetString returns null when the key is missing in every culture. It throws
            // InvalidOperationException when the entry exists but is not a string.
            return ResourceManager.GetString(a.bm.춸(), resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string DataDumpText() {
            // This returns null for a missing key, as VersionText does. Code that concatenates,
            // measures or draws this text has to allow for null.
            return ResourceManager.GetString(a.bm.춺췿(), resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Image05() {
            object obj = ResourceManager.GetObject(a.bm.춺춟(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Image06() {
            object obj = ResourceManager.GetObject(a.bm.춺췞(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string FixtureHeaderText() {
            return ResourceManager.GetString(a.bm.춺췯(), resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Image07() {
            object obj = ResourceManager.GetObject(a.bm.춺출(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Image08() {
            object obj = ResourceManager.GetObject(a.bm.춺췁(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Image09() {
            object obj = ResourceManager.GetObject(a.bm.춺춨(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Image10() {
            object obj = ResourceManager.GetObject(a.bm.춺츀(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Image11() {
            object obj = ResourceManager.GetObject(a.bm.춺췠(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Image12() {
            object obj = ResourceManager.GetObject(a.bm.춺춇(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Image13() {
            object obj = ResourceManager.GetObject(a.bm.춺췚(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Image14() {
            object obj = ResourceManager.GetObject(a.bm.춺춮(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Image15() {
            object obj = ResourceManager.GetObject(a.bm.춺춾(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Image16() {
            object obj = ResourceManager.GetObject(a.bm.춺춛(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Image17() {
            object obj = ResourceManager.GetObject(a.bm.춺췧(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Image18() {
            object obj = ResourceManager.GetObject(a.bm.춺츂(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Image19() {
            object obj = ResourceManager.GetObject(a.bm.춺췒(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Image20() {
            object obj = ResourceManager.GetObject(a.bm.춺춊(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Image21() {
            object obj = ResourceManager.GetObject(a.bm.춺췲(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Image22() {
            object obj = ResourceManager.GetObject(a.bm.춺춈(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Image23() {
            object obj = ResourceManager.GetObject(a.bm.춺춑(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Image24() {
            object obj = ResourceManager.GetObject(a.bm.춺춞(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Image25() {
            object obj = ResourceManager.GetObject(a.bm.춺충(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Image26() {
            object obj = ResourceManager.GetObject(a.bm.춺췐(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Image27() {
            object obj = ResourceManager.GetObject(a.bm.춺춿(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Image28() {
            object obj = ResourceManager.GetObject(a.bm.춺춋(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Image29() {
            object obj = ResourceManager.GetObject(a.bm.춺췀(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Image30() {
            object obj = ResourceManager.GetObject(a.bm.춺춦(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Image31() {
            object obj = ResourceManager.GetObject(a.bm.춺췂(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Image32() {
            object obj = ResourceManager.GetObject(a.bm.춺췝(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Image33() {
            object obj = ResourceManager.GetObject(a.bm.춺췘(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Image34() {
            object obj = ResourceManager.GetObject(a.bm.춺춲(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Image35() {
            object obj = ResourceManager.GetObject(a.bm.춺춯(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Image36() {
            object obj = ResourceManager.GetObject(a.bm.춺췉(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Image37() {
            object obj = ResourceManager.GetObject(a.bm.춺췻(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }
}
