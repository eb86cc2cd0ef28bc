// Hidden-string holders named by the upper-numbered reports (r5xx-r10xx) and missing elsewhere.
// Each member returns only its own name; a hidden resource returns null.

namespace lornerex.Welmerio.Global
{
    internal static partial class Resources
    {
        /// <summary>
        /// These are methods, not properties, and each call to r937NNKacts or r938BAILInfo returns
        /// null, so callers get no byte array to read.
        /// </summary>
        public static byte[] r937NNKacts() => null;
        public static byte[] r938BAILInfo() => null;
    }
}

namespace lornerex.Welmerio.Ini
{
    internal static partial class milaBexBackupMonitorIni
    {
        /// <summary>
        /// HELP_BUV returns the text HELP_BUV, the same as its identifier.
        /// </summary>
        public static string HELP_BUV => nameof(HELP_BUV);
    }
}

internal static partial class self
{
    internal static partial class LNG
    {
    }

    internal static partial class ICO3
    {
        /// <summary>
        /// ICO3 is nested in self, which is declared outside any namespace, so its full name is
        /// self.ICO3; esipscol yields null on every read.
        /// </summary>
        public static System.Drawing.Image esipscol => null;
    }
}

namespace 춧
{
    internal static partial class 춌
    {
        /// <summary>
        /// coview is a property, while the members below it are parameterless methods that need
        /// parentheses; every one of them returns null.
        /// </summary>
        public static System.Drawing.Image coview => null;
        public static System.Drawing.Image 춎() => null;
        public static System.Drawing.Image 춡() => null;
        public static System.Drawing.Image 췄() => null;
        public static System.Drawing.Image 췏() => null;
        public static System.Drawing.Image 췥() => null;
        public static System.Drawing.Image 춆() => null;
        public static System.Drawing.Image 축() => null;
        public static System.Drawing.Image 춣() => null;
        public static System.Drawing.Image 춤() => null;
        public static System.Drawing.Image 춳() => null;
        public static System.Drawing.Image 춴() => null;
        public static System.Drawing.Image 춶() => null;
        public static System.Drawing.Image 춻() => null;
        public static System.Drawing.Image 춽() => null;
        public static System.Drawing.Image 췆() => null;
        public static System.Drawing.Image 췇() => null;
        public static System.Drawing.Image 췊() => null;
        public static System.Drawing.Image 췌() => null;
        public static System.Drawing.Image 췎() => null;
        public static System.Drawing.Image 췔() => null;
        public static System.Drawing.Image 췡() => null;
        public static System.Drawing.Image 췭() => null;
        public static System.Drawing.Image 췰() => null;
        public static System.Drawing.Image 췱() => null;
        public static System.Drawing.Image 췽() => null;
    }
}

namespace lornerex.Welmerio.Reports.Properties
{
    internal static partial class Report
    {
        /// <summary>
        /// Report is a separate class from Resources in the same namespace, and both of its
        /// templates return null.
        /// </summary>
        public static byte[] r816CarsUseCardDetail => null;
        public static byte[] r817VUseCardForeign => null;
    }
}

namespace lornerex.Welmerio
{
    internal static partial class Tepmlates
    {
        public static byte[] r812CarsDriveNoCard() => null;
        public static byte[] r813CarsFaults() => null;
    }
}

namespace lornerex.Welmerio.Properties
{
    internal static partial class Resources
    {
        /// <summary>
        /// Properties.Resources is partial, so EU_HKU and the three images join datumsrydic and
        /// ReportLogo declared for the same class above; reusing any of those names here would fail
        /// to compile.
        /// </summary>
        public static byte[] EU_HKU => null;
        public static System.Drawing.Image I025 => null;
        public static System.Drawing.Image report => null;
        public static System.Drawing.Image root => null;
    }
}

namespace Welmerio.Reports
{
    internal static partial class Report1030
    {
        /// <summary>
        /// Report1030 lives in Welmerio.Reports, outside lornerex, and its Report property is a
        /// separate member from Report1031.Report, though both return null.
        /// </summary>
        public static byte[] Report => null;
    }
}

namespace lornerex.Welmerio.Reports
{
    internal static partial class Resource
    {
        /// <summary>
        /// Images and byte arrays share this class, and each member returns null, so neither kind
        /// yields any data.
        /// </summary>
        public static System.Drawing.Image png_gear_24x24 => null;
        public static System.Drawing.Image png_adresar_24x24 => null;
        public static byte[] e917_STK_privodtelezavozidlo => null;
        public static byte[] e918_STK_oznameniNN => null;
        public static byte[] r1007BODYS => null;
        public static byte[] IPRidiciSVK_Report => null;
        public static byte[] R912ADRP => null;
        public static byte[] R913DETAIL => null;
        public static byte[] R962Weight => null;
        public static byte[] R962WeightH => null;
        public static byte[] I966_OZNAM_SPRAV_DELIKTU => null;
        public static byte[] I967_GRAFY_S_POZNAMKOU => null;
        public static byte[] r997ORV => null;
        public static System.Drawing.Image bbStkF => null;
        public static System.Drawing.Image green => null;
        public static System.Drawing.Image DOWNLOAD => null;
        public static System.Drawing.Image Image16chk1 => null;
        public static System.Drawing.Image FormCheckIcon => null;
        public static System.Drawing.Image DialogButton => null;
        public static System.Drawing.Image BrutIcon => null;

        internal static partial class Report
        {
            internal static partial class Kontrola
            {
                /// <summary>
                /// Callers reach this image as Resource.Report.Kontrola.KontrolaRidicuSVK, because
                /// the nested class named Report holds only this member, which is null.
                /// </summary>
                public static System.Drawing.Image KontrolaRidicuSVK => null;
            }
        }
    }
}

namespace lornerex.Welmerio.Reports
{
    internal static partial class Images
    {
        /// <summary>
        /// Logo and MenuUser are methods that return null on each call.
        /// </summary>
        public static System.Drawing.Image Logo() => null;
        public static System.Drawing.Image MenuUser() => null;
    }

    internal static partial class IMG
    {
        /// <summary>
        /// ReportIcon is a property while R1050 and Rb2 are methods, and all three return null.
        /// </summary>
        public static System.Drawing.Image R1050() => null;
        public static System.Drawing.Image Rb2() => null;
        public static System.Drawing.Image ReportIcon => null;
    }
}

namespace a
{
    internal static partial class j
    {
        /// <summary>
        /// Both a() methods return null, but j.a is typed as a byte array and r.a as an image.
        /// </summary>
        public static byte[] a() => null;
    }

    internal static partial class r
    {
        public static System.Drawing.Image a() => null;
    }
}

namespace lornerex.Welmerio.Reports
{
    internal static partial class Porductivity
    {
        public static byte[] r950PDWP => null;
    }

    internal static partial class Report_960
    {
        internal static partial class POLP
        {
            /// <summary>
            /// Template is reached through Report_960.POLP and returns null.
            /// </summary>
            public static byte[] Template => null;
        }
    }
}

namespace lornerex.Welmerio.Reports.Properties
{
    internal static partial class RP
    {
        public static byte[] s001 => null;
    }
}

namespace lornerex.Welmerio.Icons
{
    internal static partial class milaBexImages
    {
        /// <summary>
        /// GetImage ignores name, so any argument, including null or an empty string, gives null.
        /// </summary>
        public static System.Drawing.Image GetImage(string name) => null;
    }
}

namespace Welmerio.Reports
{
    internal static partial class Report1031
    {
        public static byte[] Report => null;
    }
}

namespace lornerex.Welmerio.Reports
{
    internal static partial class Props
    {
        /// <summary>
        /// Props.ReportIcon is a method, unlike the IMG.ReportIcon property, and both return null.
        /// </summary>
        public static byte[] TemplateResource() => null;
        public static System.Drawing.Image ReportIcon() => null;
    }

    internal static partial class ReExp
    {
        internal static partial class bbReEvent_CK
        {
            /// <summary>
            /// Each of the three returns its own identifier, so GetReportImage yields the text
            /// GetReportImage, not an image.
            /// </summary>
            public static string GetReportImage => nameof(GetReportImage);
            public static string SetReportDriver => nameof(SetReportDriver);
            public static string SetReportPlace => nameof(SetReportPlace);
        }
    }
}
