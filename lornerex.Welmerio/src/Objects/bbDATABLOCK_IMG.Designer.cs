using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace lornerex.Welmerio.Objects
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
	[DebuggerNonUserCode]
	internal class bbDATABLOCK_IMG
	{
		private static ResourceManager resourceMan;
		private static CultureInfo resourceCulture;

		internal bbDATABLOCK_IMG()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new ResourceManager("bb.Welmerio.bb.Welmerio.Objects.bbDATABLOCK_IMG", typeof(bbDATABLOCK_IMG).Assembly);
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

		internal static Bitmap Image1 => (Bitmap)ResourceManager.GetObject(cryptlab_string.Image1, resourceCulture);

		internal static Bitmap Image2 => (Bitmap)ResourceManager.GetObject(cryptlab_string.Image2, resourceCulture);

		internal static Bitmap Image3 => (Bitmap)ResourceManager.GetObject(cryptlab_string.Image3, resourceCulture);

		internal static Bitmap Image4 => (Bitmap)ResourceManager.GetObject(cryptlab_string.Image4, resourceCulture);

		internal static Bitmap Image5 => (Bitmap)ResourceManager.GetObject(cryptlab_string.Image5, resourceCulture);

		internal static Bitmap Image6 => (Bitmap)ResourceManager.GetObject(cryptlab_string.Image6, resourceCulture);
	}
}
