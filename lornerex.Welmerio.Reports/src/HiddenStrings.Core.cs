/*
 * Holds the names, templates and images that r016PrestupkyRid, r351CarPlace, r352CarFaultEvent,
 * r353CarSpeed, r1066CardLoad, r1067CarLoad, r982DRZT and r983UZVOV look up. Every text member is
 * a const whose value is its own identifier, and every byte[] or Image member returns null. No
 * member keeps state, so the holders can be read in any order.
 */
namespace lornerex.Welmerio.Reports
{
    // Item names r016PrestupkyRid reads from its holder (nameof).
    internal static partial class Resource
    {
        /// <summary>
        /// A template read as a property: every read returns null, so the report gets no bytes from
        /// it.
        /// </summary>
        public static byte[] reportPrestupkyRid => null;
        /// <summary>
        /// Each const equals its identifier, so TITULEK is the text "TITULEK". Being const, the
        /// value is compiled into each caller.
        /// </summary>
        public const string TITULEK = nameof(TITULEK);
        public const string FIRMA = nameof(FIRMA);
        public const string VALUE = nameof(VALUE);
        public const string HDRPARLIST = nameof(HDRPARLIST);
        public const string STRIDIC = nameof(STRIDIC);
        public const string DETAIL = nameof(DETAIL);
        public const string RIDIC = nameof(RIDIC);
        public const string COLOR = nameof(COLOR);
        /// <summary>
        /// C0 sits between V01 and V02, but the order of the declarations changes no value.
        /// </summary>
        public const string V01 = nameof(V01);
        public const string C0 = nameof(C0);
        public const string V02 = nameof(V02);
        public const string V03 = nameof(V03);
        public const string V04 = nameof(V04);
        public const string V05 = nameof(V05);
        public const string V06 = nameof(V06);
        public const string V07 = nameof(V07);
        public const string V08 = nameof(V08);
        public const string V09 = nameof(V09);
        public const string V10 = nameof(V10);
        public const string V11 = nameof(V11);
        public const string V12 = nameof(V12);
        public const string V13 = nameof(V13);
        public const string V14 = nameof(V14);
        public const string SOUHRN = nameof(SOUHRN);
        public const string TITULEKLOGO = nameof(TITULEKLOGO);
        public const string CHECK1 = nameof(CHECK1);
        public const string CHECK2 = nameof(CHECK2);
        public const string CHECK3 = nameof(CHECK3);
        public const string CHECK4 = nameof(CHECK4);
        public const string EDIT1 = nameof(EDIT1);
    }
}

namespace lornerex.Welmerio
{
    // Hidden images of r016PrestupkyRid: null.
    internal static class Images
    {
        /// <summary>
        /// Both images are properties that return null on every read.
        /// </summary>
        public static System.Drawing.Image kalendar01 => null;
        public static System.Drawing.Image logo => null;
    }
}

namespace welmerio.reports.Properties
{
    // Hidden templates and icons of r351CarPlace, r352CarFaultEvent, r353CarSpeed: null.
    internal static class Resources
    {
        /// <summary>
        /// The three templates and two logos all return null, so a report that loads a template or
        /// shows a logo from here gets null.
        /// </summary>
        public static byte[] r351CarPlace => null;
        public static byte[] r352CarFaultEvent => null;
        public static byte[] r353CarSpeed => null;
        public static System.Drawing.Image Logo32 => null;
        public static System.Drawing.Image Logo64 => null;
    }
}

namespace lornerex.Welmerio.Reports
{
    // Names r1066CardLoad and r1067CarLoad read from their holder (nameof).
    internal static class ReportInfo
    {
        /// <summary>
        /// r20 holds the text "r20", like every other name here.
        /// </summary>
        public const string groupAll = nameof(groupAll);
        public const string groupMoving = nameof(groupMoving);
        public const string r1066Desc = nameof(r1066Desc);
        public const string r1066ID = nameof(r1066ID);
        public const string r1067ID = nameof(r1067ID);
        public const string r20 = nameof(r20);
    }
}

namespace a
{
    // Hidden templates and icon of r982DRZT and r983UZVOV: null.
    internal static partial class ar
    {
        /// <summary>
        /// These are methods rather than properties, so callers invoke them with (). Each call
        /// returns null.
        /// </summary>
        public static byte[] _9dh987h987h987fd879ff987ggh987dfsh987dfh29823() => null;
        public static byte[] _9dh987h987h987fd879ff987ggh987dfsh987dfh29710() => null;
        public static System.Drawing.Image _9dg987df987df987lkkofoppkpkfp214129396218934319() => null;
    }
}
