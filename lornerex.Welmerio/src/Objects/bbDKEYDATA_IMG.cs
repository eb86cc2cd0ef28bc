/*
 * Gives typed access to two bitmaps embedded in the assembly as resources. The ResourceManager
 * property builds the manager on first use and caches it in a static field. The two image getters
 * look up an entry by a name computed at call time, cast the result to Bitmap, and use whatever
 * culture was last assigned to Culture.
 */
namespace lornerex.Welmerio.Objects
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class bbDKEYDATA_IMG
    {
        
        /// <summary>
        /// Cached manager; stays null until ResourceManager is first read.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal bbDKEYDATA_IMG()
        {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // The manager is created once here and reused by every later lookup.
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("bb.Welmerio.bb.Welmerio.Objects.bbDKEYDATA_IMG", typeof(bbDKEYDATA_IMG).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                // Null by default, in which case GetObject falls back to the current UI culture.
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static global::System.Drawing.Bitmap GetImage1()
        {
            // If no entry has that name, GetObject returns null and so does this method; if the
            // entry exists but is not a Bitmap, the cast throws InvalidCastException.
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(a.cz.늿늹(), resourceCulture)));
        }

        internal static global::System.Drawing.Bitmap GetImage2()
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(a.cz.늿늴(), resourceCulture)));
        }
    }
}
