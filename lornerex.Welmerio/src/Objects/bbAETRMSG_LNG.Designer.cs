using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace lornerex.Welmerio.Objects
{
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [DebuggerNonUserCode]
    internal class bbAETRMSG_LNG
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal bbAETRMSG_LNG()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if( resourceMan == null )
                {
                    resourceMan = new ResourceManager( "bb.Welmerio.bb.Welmerio.Objects.bbAETRMSG_LNG", typeof(bbAETRMSG_LNG).Assembly );
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get => resourceCulture;
            set => resourceCulture = value;
        }

        internal static string strTentoZaznamJizExistuje
        {
            get { return ResourceManager.GetString( a.cz.닌늛(), resourceCulture ); }
        }
    }
}
