namespace lornerex.Welmerio.Design.DataIV
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [DebuggerNonUserCode]
    internal class DataIVNormyIMG
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal DataIVNormyIMG()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("bb.Welmerio.bb.Welmerio.Design.DataIV.DataIVNormyIMG", typeof(DataIVNormyIMG).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static Bitmap icon_tisk_storno
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject("icon_tisk_storno", resourceCulture);
            }
        }

        internal static Bitmap fajfka
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject("fajfka", resourceCulture);
            }
        }

        internal static Bitmap icon_tisk
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject("icon_tisk", resourceCulture);
            }
        }
    }
}
