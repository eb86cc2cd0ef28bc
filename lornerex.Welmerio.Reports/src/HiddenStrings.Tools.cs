// Hidden-string holders named by the UNK, data-load, state and KEU reports and missing elsewhere.
// Each member returns only its own name; a hidden resource returns null.

namespace lornerex.Welmerio.Reports
{
    public partial class milaBexReportInfo
    {
        /// <summary>
        /// nameof makes the returned text exactly the member's identifier and fixes it at compile
        /// time, so renaming r034UNKActID also changes the string every caller gets.
        /// </summary>
        public static string r034UNKActID => nameof(r034UNKActID);
        public static string r034UNKActDescription => nameof(r034UNKActDescription);
        public static string r036UseCarDID => nameof(r036UseCarDID);
    }

    public abstract partial class milaBexReport
    {
        /// <summary>
        /// The three Workgroup members return their own identifiers, so their values differ and
        /// code that compares or keys on them can still tell them apart.
        /// </summary>
        public static string WorkgroupDrive => nameof(WorkgroupDrive);
        public static string WorkgroupTDImages => nameof(WorkgroupTDImages);
        public static string WorkgroupNotTDImages => nameof(WorkgroupNotTDImages);
    }
}

namespace lornerex.Welmerio.Templates
{
    internal static partial class panwel
    {
        /// <summary>
        /// Because panwel is partial, mala joins the class's other parts, and a member of the same
        /// name declared in another part would fail to compile.
        /// </summary>
        public static byte[] mala => null;
    }
}

namespace lornerex.Welmerio.Properties
{
    internal static partial class Resources
    {
        /// <summary>
        /// Both images are null on every read, so a caller gets no Image object to draw or dispose.
        /// </summary>
        public static System.Drawing.Image datumsrydic => null;
        public static System.Drawing.Image ReportLogo => null;
    }
}

namespace lornerex.Welmerio.Reports
{
    internal static partial class GROUP
    {
        public static string Key_Welmerio_Driver => nameof(Key_Welmerio_Driver);
        public static string Key_Welmerio_Boss => nameof(Key_Welmerio_Boss);
        public static string Key_Welmerio_Admin => nameof(Key_Welmerio_Admin);
    }


    internal static partial class REPService
    {
        /// <summary>
        /// ViewByDays is a method rather than a property, so callers invoke it with parentheses; it
        /// takes no arguments and returns the text ViewByDays.
        /// </summary>
        public static string ViewByDays() => nameof(ViewByDays);
    }
}

namespace lornerex.Welmerio.Reports
{
    internal static partial class RepID
    {
        public static string r1018UNK => nameof(r1018UNK);
    }

    internal static partial class R1Lng
    {
        internal static partial class Zdroje
        {
            internal static partial class r100DobaNeznama
            {
                /// <summary>
                /// The nested partial classes form the path R1Lng.Zdroje.r100DobaNeznama, so xml is
                /// reached through that full chain and yields null rather than an empty array.
                /// </summary>
                public static byte[] xml => null;
            }

            internal static partial class Resources
            {
                /// <summary>
                /// All seven image properties return null, and the size-suffixed variants such as
                /// XL and XXL behave no differently.
                /// </summary>
                public static System.Drawing.Image t104storage => null;
                public static System.Drawing.Image t105nezpracovane => null;
                public static System.Drawing.Image t105dokladusero => null;
                public static System.Drawing.Image t105porusenimanualni => null;
                public static System.Drawing.Image t105porusenimanualniXL => null;
                public static System.Drawing.Image t105porusenimanualniXXL => null;
                public static System.Drawing.Image t105infomanualniXXL => null;
            }
        }
    }
}

namespace lornerex.Welmerio.Reports.Properties
{
    internal static partial class Resources
    {
        public static byte[] r941DataLoad_template => null;
    }


}

namespace lornerex.Welmerio.Reports
{
    internal static partial class PARAM
    {
        /// <summary>
        /// The returned strings match the identifiers uzivNazevObrPodpisu and
        /// uzivIdtPasPodpisujiciOs letter for letter.
        /// </summary>
        public static string uzivNazevObrPodpisu => nameof(uzivNazevObrPodpisu);
        public static string uzivIdtPasPodpisujiciOs => nameof(uzivIdtPasPodpisujiciOs);
    }
}

namespace Reports
{
    internal static partial class r900KEUTemplate
    {
        /// <summary>
        /// This class sits in the top-level Reports namespace, not under lornerex.Welmerio, so
        /// callers reach it as Reports.r900KEUTemplate.
        /// </summary>
        public static byte[] ReportTemplate => null;
    }

    internal static partial class r000
    {
        public static System.Drawing.Image __Ridic => null;
    }
}
