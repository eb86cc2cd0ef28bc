namespace lornerex.Localization.Forms
{

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class frmUILokalizeIMG
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal frmUILokalizeIMG()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("bb.Welmerio.Core.bb.Localization.Forms.frmUILokalizeIMG", typeof(frmUILokalizeIMG).Assembly);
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
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static System.Drawing.Bitmap Image1()
        {
            object obj = ResourceManager.GetObject(d.dp.퀾쿾(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap Image2()
        {
            object obj = ResourceManager.GetObject(d.dp.퀾퀡(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap Image3()
        {
            object obj = ResourceManager.GetObject(d.dp.퀾쿰(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap Image4()
        {
            object obj = ResourceManager.GetObject(d.dp.퀾큇(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap Image5()
        {
            object obj = ResourceManager.GetObject(d.dp.퀾퀭(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap Image6()
        {
            object obj = ResourceManager.GetObject(d.dp.퀾퀺(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap Image7()
        {
            object obj = ResourceManager.GetObject(d.dp.퀾퀱(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap Image8()
        {
            object obj = ResourceManager.GetObject(d.dp.퀾퀖(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap Image9()
        {
            object obj = ResourceManager.GetObject(d.dp.퀾큌(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap Image10()
        {
            object obj = ResourceManager.GetObject(d.dp.퀾퀌(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap Image11()
        {
            object obj = ResourceManager.GetObject(d.dp.퀾큥(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap Image12()
        {
            object obj = ResourceManager.GetObject(d.dp.퀾퀋(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
}
