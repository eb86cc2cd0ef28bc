using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace lornerex.Libs.FastII;

[DebuggerNonUserCode]
[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
internal class FastIIResources
{
    private static ResourceManager resourceMan;

    private static CultureInfo resourceCulture;

    internal FastIIResources()
    {
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static ResourceManager ResourceManager
    {
        get
        {
            if (resourceMan == null)
            {
                resourceMan = new ResourceManager("bb.Welmerio.Core.bb.Libs.FastII.FastIIResources", typeof(FastIIResources).Assembly);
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

    internal static Bitmap HorizontalLayoutText
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("HorizontalLayoutText", resourceCulture);
        }
    }

    internal static Bitmap HorizontalLayout
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("HorizontalLayout", resourceCulture);
        }
    }

    internal static Bitmap ActionDropDown
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("ActionDropDown", resourceCulture);
        }
    }

    internal static Icon key
    {
        get
        {
            return (Icon)ResourceManager.GetObject("key", resourceCulture);
        }
    }

    internal static string FastII_InvalidValueString
    {
        get
        {
            return ResourceManager.GetString("FastII_InvalidValueString", resourceCulture);
        }
    }

    internal static string FastII_RequiredValueString
    {
        get
        {
            return ResourceManager.GetString("FastII_RequiredValueString", resourceCulture);
        }
    }

    internal static string VBNewLine
    {
        get
        {
            return ResourceManager.GetString("VBNewLine", resourceCulture);
        }
    }

    internal static Bitmap MonthView
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("MonthView", resourceCulture);
        }
    }

    internal static Bitmap MonthViewText
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("MonthViewText", resourceCulture);
        }
    }

    internal static Bitmap AltrpScript
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("AltrpScript", resourceCulture);
        }
    }

    internal static Bitmap Option
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("Option", resourceCulture);
        }
    }

    internal static Bitmap OptionFalse
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("OptionFalse", resourceCulture);
        }
    }

    internal static Bitmap SwitchOff
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("SwitchOff", resourceCulture);
        }
    }

    internal static Bitmap SwitchOn
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("SwitchOn", resourceCulture);
        }
    }

    internal static Bitmap Label
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("Label", resourceCulture);
        }
    }

    internal static Bitmap Groupbox
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("Groupbox", resourceCulture);
        }
    }

    internal static Bitmap Check
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("Check", resourceCulture);
        }
    }

    internal static Bitmap CheckFalse
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("CheckFalse", resourceCulture);
        }
    }

    internal static Bitmap Text
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("Text", resourceCulture);
        }
    }

    internal static Bitmap TextNoCaption
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("TextNoCaption", resourceCulture);
        }
    }

    internal static Icon Google_Sites_Popular
    {
        get
        {
            return (Icon)ResourceManager.GetObject("Google_Sites_Popular", resourceCulture);
        }
    }

    internal static Bitmap Memo
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("Memo", resourceCulture);
        }
    }

    internal static Bitmap Password
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("Password", resourceCulture);
        }
    }

    internal static Bitmap Radio
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("Radio", resourceCulture);
        }
    }

    internal static Bitmap RadioFalse
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("RadioFalse", resourceCulture);
        }
    }

    internal static Bitmap HList
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("HList", resourceCulture);
        }
    }

    internal static Bitmap VList
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("VList", resourceCulture);
        }
    }
}
